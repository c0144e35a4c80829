/*
 * Drives the player's windows as a user would, by setting their private controls and invoking
 * their event handlers through reflection. The lecture panel turns double-clicks in its slide
 * tree, keyword tree and permuted index into Navigate times, and its quiz tree paints a pressed
 * answer; the index options apply only on OK. The slide panel shows a slide's links, FAQs and
 * notes and saves and imports the user's note per slide; the main window opens a published
 * lecture.xml and follows navigation. A double-clicked link is opened by whatever xdg-open comes
 * first on PATH.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evsafen;
using Evsafen.GUI;
using Xunit;

namespace Tests
{
    public class PlayerWindowTests
    {
        /// <summary>
        /// node picks a top-level node and child a node beneath it; the handler gets a left-button,
        /// two-click event for that child.
        /// </summary>
        static void DoubleClick(NavigationTree tree, int node, int child)
        {
            TreeView view = Private.Get<TreeView>(tree, "navTree");
            TreeNode timeNode = view.Nodes[node].Nodes[child];
            Private.Call(tree, "navTree_NodeMouseDoubleClick", view, new TreeNodeMouseClickEventArgs(timeNode, MouseButtons.Left, 2, 0, 0));
        }

        [Fact]
        public void LectureInfoShowsTheLectureAndNavigatesFromSlidesKeywordsAndIndex()
        {
            LectureInfo info = new LectureInfo();
            List<double> times = new List<double>();
            // Each Navigate appends its time, so times follows the order of the actions below.
            info.Navigate += times.Add;
            Lecture lecture = Sample.Lecture();
            info.Lecture = lecture;

            Assert.Equal(lecture.title, Private.Get<Label>(info, "lbLecTitle").Text);
            QuestionTree quiz = Private.Get<QuestionTree>(info, "quizTree");
            Assert.Single(quiz.QuestionNodes);
            // A pressed answer is hot, selected and focused at once, and shows its colour.
            Bitmap bitmap = new Bitmap(20, 20);
            Private.Call(quiz, "treeQuestions_MouseDown", null, null);
            using (Graphics graphics = Graphics.FromImage(bitmap))
                Private.Call(quiz, "treeQuestions_DrawNode", null, new DrawTreeNodeEventArgs(graphics, quiz.QuestionNodes[0].Nodes[0],
                    new Rectangle(0, 0, 20, 20), TreeNodeStates.Hot | TreeNodeStates.Selected | TreeNodeStates.Focused));
            // The bottom-right pixel of the 20 by 20 bitmap drawn for the first answer of the only
            // question.
            Assert.Equal(Color.Salmon.ToArgb(), bitmap.GetPixel(19, 19).ToArgb());
            Assert.False(Private.Get<Button>(info, "btnReselect").Enabled);
            // Slide tree node 0, child 1 is the first slide's second occurrence, 120 s; keyword
            // tree node 2, child 0 must lead to "path" on the second slide, 60 s.
            DoubleClick(Private.Get<NavigationTree>(info, "slideTree"), 0, 1);
            DoubleClick(Private.Get<NavigationTree>(info, "indexTree"), 2, 0);
            Assert.Equal(new double[] { 120, 60 }, times.ToArray());

            ListBox index = Private.Get<ListBox>(info, "permIndexLB");
            Private.Click(info, "buttIndex_Click");
            // all holds the size of the unfiltered index, to compare after the refresh.
            int all = index.Items.Count;
            Private.Get<TextBox>(info, "tbFilter").Text = "PAT";
            // The upper-case filter "PAT" still matches "Paths", so the filter ignores case.
            Private.Click(info, "buttFilter_Click");
            Assert.Equal(3, index.Items.Count);
            foreach (PermIndexItem item in index.Items)
                Assert.Equal("Paths", item.keyword);
            index.SelectedIndex = 0;
            // Double-clicking the selected entry navigates to its slide's time, 60 s, which is the
            // third time recorded.
            Private.Click(info, "permIndexLB_DoubleClick");
            Assert.Equal(60, times[2]);
            Private.Click(info, "buttRefresh_Click");
            // Refresh restores the unfiltered list.
            Assert.Equal(all, index.Items.Count);
        }

        [Fact]
        public void IndexOptionsApplyOnOkOnly()
        {
            PermIndexOptions options = new PermIndexOptions();
            Private.Get<NumericUpDown>(options, "nudWordsLeft").Value = 1;
            Private.Click(options, "btnCancel_Click");
            // Cancel leaves WordsLeft at 3, its value before the test.
            Assert.Equal(3, PermIndexManager.WordsLeft);

            options = new PermIndexOptions();
            Private.Get<NumericUpDown>(options, "nudWordsLeft").Value = 1;
            Private.Click(options, "btnOK_Click");
            Assert.Equal(1, PermIndexManager.WordsLeft);
            // Puts the static setting back to 3 for later tests.
            PermIndexManager.WordsLeft = 3;
        }

        [Fact]
        public void SlideInfoShowsTheSlideAndSavesTheUsersNote()
        {
            string folder = Sample.NewFolder();
            SlideInfo info = new SlideInfo();
            // For folder/Published/lecture.xml the annotation file lands in folder, one level
            // above Published, as mine.lua shows below; the Published folder itself is never
            // created.
            info.sendFilePath(Path.Combine(folder, "Published", "lecture.xml"));
            Slide slide = Sample.Lecture().presentations[0].slides[0];
            slide.links.Add(new Link("Handout"));
            slide.faqs.Add(new FAQ("Why?"));
            info.Slide = slide;

            Assert.Equal("Handout", Private.Get<ListBox>(info, "linksList").Items[0].ToString());
            Assert.Equal("Why?", Private.Get<ListBox>(info, "faqsList").Items[0].ToString());
            Assert.Equal("What is a graph notes", Private.Get<RichTextBox>(info, "notesTextBox").Text);
            Private.Get<TextBox>(info, "tbUAFileName").Text = "mine";
            // No button is pressed: setting the note's text already saves it, and the name "mine"
            // gets ".lua" appended.
            Private.Get<RichTextBox>(info, "rtbAnnotationsText").Text = "look again";

            Assert.Contains("look again", File.ReadAllText(Path.Combine(folder, "mine.lua")));

            // Imports a file whose name has no dot, which the dialog's "*lua" filter lets through.
            File.Copy(Path.Combine(folder, "mine.lua"), Path.Combine(folder, "minelua"));
            using (new Dialogs(f =>
            {
                if (f.Text != "Import user annotation file")
                    return false;
                // Moves into the folder first: from a remembered folder that is gone, Mono's dialog
                // starts on its "Desktop", where a full file path gives a message box, not the file.
                ComboBox name = f.Controls.OfType<ComboBox>().First(c => c.Text == "");
                Button open = f.Controls.OfType<Button>().First(b => b.Text == "Open");
                name.Text = folder;
                open.PerformClick();
                name.Text = "minelua";
                open.PerformClick();
                return true;
            }))
                Private.Click(info, "btnImportUA_Click");
            // The name box takes the imported file's name as it is, with no extension added or
            // removed.
            Assert.Equal("minelua", Private.Get<TextBox>(info, "tbUAFileName").Text);
        }

        [Fact]
        public void SlideInfoKeepsEachSlidesNoteWhenMovingBetweenSlides()
        {
            SlideInfo info = new SlideInfo();
            info.sendFilePath(Path.Combine(Sample.NewFolder(), "Published", "lecture.xml"));
            List<Slide> slides = Sample.Lecture().presentations[0].slides;
            UserAnnotationManager.addUserAnnotation(slides[0].id, "first note");
            UserAnnotationManager.addUserAnnotation(slides[1].id, "second note");
            RichTextBox note = Private.Get<RichTextBox>(info, "rtbAnnotationsText");

            info.Slide = slides[0];
            // Each switch loads the note stored under the new slide's id (256 or 257), so
            // returning to the first slide shows its own note again.
            info.Slide = slides[1];
            Assert.Equal("second note", note.Text);
            info.Slide = slides[0];
            Assert.Equal("first note", note.Text);
        }

        [Fact]
        public void MainWindowOpensALectureAndShowsTheSlideAtTheTimeNavigatedTo()
        {
            // The path points into a Published folder, and the window opens on the slide at second
            // 0.
            MainForm main = new MainForm(Sample.Write(Sample.Lecture()));
            SlideInfo slideInfo = Private.Get<SlideInfo>(main, "slideInfo");
            Assert.Equal("What is a graph", slideInfo.Slide.title);
            Assert.NotNull(Private.Get<LectureInfo>(main, "lectureInfo").Lecture);
            // Second 65 lies in the frame from 60 to 120 s, so Paths is shown and the track bar
            // moves to 65.
            main.Navigate(65);

            Assert.Equal("Paths", slideInfo.Slide.title);
            Assert.Equal(65, Private.Get<SkinnedTrackBar>(main, "trackPosition").Value);
        }

        [Fact]
        public void SlideInfoOpensADoubleClickedLinkWithTheSystemsProgram()
        {
            string bin = Sample.NewFolder();
            string opened = Path.Combine(bin, "opened");
            // A fake xdg-open shell script writes each argument on its own line to a .tmp file and
            // renames it with mv, so the awaited file only appears once it is complete.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$@\" > " + opened + ".tmp && mv " + opened + ".tmp " + opened + "\n");
            // chmod makes the script executable; this step and the ':' PATH separator need a
            // Unix-like system.
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Lecture lecture = Sample.Lecture();
            Link link = new Link("Notes file");
            link.Uri = "sorting/notes.txt";
            lecture.presentations[0].slides[0].links.Add(link);
            string file = Sample.Write(lecture);
            SlideInfo info = Private.Get<SlideInfo>(new MainForm(file), "slideInfo");
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                // Putting bin first makes the fake found before any other xdg-open; finally
                // restores PATH even when a step throws.
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                Private.Get<ListBox>(info, "linksList").SelectedIndex = 0;
                Private.Click(info, "linksList_DoubleClick");
                // Waits at most 100 × 100 ms, 10 s, for the launched script.
                for (int wait = 0; wait < 100 && !File.Exists(opened); wait++)
                    Thread.Sleep(100);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The relative link is resolved against the folder of lecture.xml and passed as a
            // single file URI argument.
            string uri = new Uri(Path.Combine(Path.GetDirectoryName(file), "sorting/notes.txt")).AbsoluteUri;
            Assert.Equal(uri + "\n", File.ReadAllText(opened));
        }
    }
}
