/*
 * Tests the add-in end to end in a scripted PowerPoint host. Most tests build a fresh AddIn on a
 * copy of the sample presentation and act through toolbar buttons, editors, slide selection and
 * slide shows. They then check what lands in the hidden content shape, the saved file or the
 * exported folders. Modal windows are answered by a Dialogs timer whose handler uses Press to
 * click a named button. Other tests build editors, menus or the constants window on their own, and
 * they reach private members by name through Private.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using RalnoTor;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class AddInTests
    {
        [Fact]
        public void HostLoadsTheAddInWhichAddsItsToolbarAndRemovesItOnClose()
        {
            AddIn addIn = new AddIn();

            // The add-in adds exactly one bar with six buttons in this order. Later tests index
            // the buttons by this order, for example index 3 for Indices.
            CommandBar bar = Assert.Single(addIn.Application.CommandBars);
            Assert.Equal("LeCTo", bar.Name);
            Assert.True(bar.Visible);
            Assert.Equal(new string[] { "Links", "Webs", "Questions", "Indices", "FAQs", "Export" }, bar.Controls.Select(c => c.Caption).ToArray());

            // An empty array that fills the by-ref custom parameter of the two shutdown calls.
            Array custom = new object[0];
            addIn.Application.Close();
            // Closing the presentation already clears the link editor's slide, before the add-in
            // is disconnected.
            Assert.Null(addIn.Editor<LinkEditor>("linkEditor").Slide);
            addIn.Connect.OnBeginShutdown(ref custom);
            addIn.Connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            Assert.Empty(addIn.Application.CommandBars);
        }

        [Fact]
        public void ContentButtonsShowTheirPanelReleaseTheOthersAndHideOnASecondClick()
        {
            AddIn addIn = new AddIn();
            // buttons[0] is Links and buttons[3] is Indices, following the caption order checked
            // in the first test.
            CommandBarButton[] buttons = addIn.Application.CommandBars[0].Controls.Cast<CommandBarButton>().ToArray();

            buttons[0].Execute();
            Assert.True(addIn.Content.Visible);
            Assert.Equal(LeCToContentType.Links, addIn.Content.VisibleContentType);
            // Pressing another content button switches the panel without hiding it. The first
            // button pops up, and the caption names the slide and the new panel.
            buttons[3].Execute();
            Assert.Equal(LeCToContentType.Indices, addIn.Content.VisibleContentType);
            Assert.Equal("LeCTo Content: What is a graph/indices", addIn.Content.Text);
            Assert.Equal(MsoButtonState.msoButtonUp, buttons[0].State);
            Assert.Equal(MsoButtonState.msoButtonDown, buttons[3].State);

            // A second press of the active button hides the panel and leaves every button up.
            buttons[3].Execute();
            Assert.False(addIn.Content.Visible);
            Assert.All(buttons, b => Assert.Equal(MsoButtonState.msoButtonUp, b.State));
        }

        [Fact]
        public void EditsLandInTheHiddenShapeOnSlideChangeAndComeBack()
        {
            AddIn addIn = new AddIn();
            // Each editor gets a new item at position 0 on slide 1. Text is set through the shared
            // static editor box in the order StartEditing, set text, StopEditing, and StopEditing
            // is the step that commits it.
            LinkItem link = addIn.Editor<LinkEditor>("linkEditor").AddNewLink(0);
            link.StartEditingTitle();
            LinkItem.editor.Text = "Handout";
            link.StopEditing();
            WebItem web = addIn.Editor<WebEditor>("webEditor").AddNewWeb(0);
            web.StartEditingUri();
            WebItem.editor.Text = "http://localhost/atlas";
            web.StopEditing();
            QuestionNode question = addIn.Editor<QuestionEditor>("questionEditor").AddNewQuestion(0);
            question.StartEditing();
            QuestionNode.editor.Text = "How many edges has a triangle?";
            question.StopEditing();
            // Only the first answer is marked correct, so the check after the round trip can tell
            // the two answers apart.
            question.AddNewAnswer().Correct = true;
            question.AddNewAnswer();
            IndexItem index = addIn.Editor<IndexEditor>("indexEditor").AddNewIndex(0);
            index.StartEditing();
            IndexItem.editor.Text = "vertex";
            index.StopEditing();
            addIn.Editor<FAQEditor>("faqEditor").AddNewFAQ(0).Question = "Where are the slides?";

            // Leaving slide 1 stores its content in a hidden shape named EvsafenContent. Slide 2
            // is now current and has no such shape.
            addIn.Application.SelectSlide(2);
            PowerPoint.Shape shape = addIn.ContentShape(1);
            Assert.Equal(MsoTriState.msoFalse, shape.Visible);
            Assert.Contains("<title>Handout</title>", shape.TextFrame.TextRange.Text);
            Assert.Null(addIn.ContentShape(2));

            // Coming back reloads every editor from that shape.
            addIn.Application.SelectSlide(1);
            Assert.Equal("Handout", ((LinkItem)addIn.Editor<LinkEditor>("linkEditor").Items[0]).Link.Title);
            Assert.Equal("http://localhost/atlas", ((WebItem)addIn.Editor<WebEditor>("webEditor").Items[0]).Web.Uri);
            QuestionNode back = (QuestionNode)addIn.Editor<QuestionEditor>("questionEditor").Nodes[0];
            Assert.Equal("How many edges has a triangle?", back.Text);
            Assert.True(((AnswerNode)back.Nodes[0]).Correct);
            Assert.False(((AnswerNode)back.Nodes[1]).Correct);
            Assert.Equal("vertex", addIn.Editor<IndexEditor>("indexEditor").Items[0].Text);
            // The FAQ is read back through the index editor's Slide, whose faqs list holds what
            // the FAQ editor added.
            Assert.Equal("Where are the slides?", addIn.Editor<IndexEditor>("indexEditor").Slide.faqs[0].Question);
        }

        [Fact]
        public void DeletionsAreSavedBeforeThePresentationIsWritten()
        {
            AddIn addIn = new AddIn();
            LinkEditor links = addIn.Editor<LinkEditor>("linkEditor");
            IndexEditor indices = addIn.Editor<IndexEditor>("indexEditor");
            // One link and two indices are added, and the second index is renamed to edge. A trip
            // through slide 2 then stores them in the shape before any deletion.
            links.AddNewLink(0);
            indices.AddNewIndex(0);
            indices.AddNewIndex(1).StartEditing();
            IndexItem.editor.Text = "edge";
            ((IndexItem)indices.Items[1]).StopEditing();
            addIn.Application.SelectSlide(2);
            addIn.Application.SelectSlide(1);

            // The link is removed with DeleteLink. The first index is removed with the Delete key
            // after the Indices button has opened its panel.
            links.DeleteLink(0);
            ((CommandBarButton)addIn.Application.CommandBars[0].Controls[3]).Execute();
            indices.Items[0].Selected = true;
            Private.Call(indices, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            // Saving writes the current slide's editors into the shape, so the reopened file holds
            // edge but neither a link nor the default text new index.
            Assert.True(addIn.Application.Save());

            PowerPoint.Presentation saved = PowerPoint.Presentation.Open(addIn.File);
            string content = saved.Slides[1].Shapes.First(s => s.Name == "EvsafenContent").TextFrame.TextRange.Text;
            Assert.DoesNotContain("<link>", content);
            Assert.Contains("<index>edge</index>", content);
            Assert.DoesNotContain("new index", content);
        }

        /// <summary>
        /// For a form of any other type it returns false, so Dialogs keeps offering later forms to
        /// the handler. For a matching form it clicks every Button whose Name or Text equals the
        /// given string and returns true even if none matched, which stops further offers.
        /// </summary>
        static bool Press(Form form, Type type, string button)
        {
            if (form.GetType() != type)
                return false;
            // Only the form's own controls and their direct children are searched. Buttons nested
            // deeper are not found.
            foreach (Control control in form.Controls.Cast<Control>().Concat(form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())))
                if (control is Button && (control.Name == button || control.Text == button))
                    ((Button)control).PerformClick();
            return true;
        }

        [Fact]
        public void PublishWritesTheSevenAlcFilesOnExportAndNothingOnCancel()
        {
            AddIn addIn = new AddIn();
            addIn.Editor<LinkEditor>("linkEditor").AddNewLink(0);
            addIn.Application.SelectSlide(2);
            // The export folder is expected beside the presentation file.
            string output = Path.Combine(Path.GetDirectoryName(addIn.File), "Graphs_alc");
            string shownTitle = null;

            // With Cancel, the handler records the title shown in the ConstantsEditor and presses
            // Cancel, and no export folder is created.
            using (new Dialogs(f => { if (f is ConstantsEditor) shownTitle = Private.Get<TextBox>(f, "textBoxPresentationTitle").Text; return Press(f, typeof(ConstantsEditor), "buttonCancel"); }))
                Publisher.Publish(addIn.Application.ActivePresentation);
            Assert.Equal("Graphs", shownTitle);
            Assert.False(Directory.Exists(output));

            using (new Dialogs(f => Press(f, typeof(ConstantsEditor), "buttonExport")))
                Publisher.Publish(addIn.Application.ActivePresentation);
            // Export writes seven .alc files, including the links, speaker notes, slide text and
            // quiz files read below.
            Assert.Equal(7, Directory.GetFiles(output, "*.alc").Length);
            Assert.Contains("<linkTitle>new link</linkTitle>", File.ReadAllText(Path.Combine(output, "Links.alc")));
            Assert.Contains("Start with the bridges of the city", File.ReadAllText(Path.Combine(output, "Speaker Notes.alc")));
            Assert.Contains("<content>A graph has vertices and edges</content>", File.ReadAllText(Path.Combine(output, "Slide Text.alc")));
            Assert.Contains("<author>A. Lecturer</author>", File.ReadAllText(Path.Combine(output, "Quiz.alc")));

            // A slide that can't be read is reported, and nothing is written.
            Directory.Delete(output, true);
            // Content that isn't XML makes publishing show a single message box with this caption,
            // which Dialogs closes and records. No folder is written.
            addIn.ContentShape(1).TextFrame.TextRange.Text = "not xml";
            using (Dialogs dialogs = new Dialogs(f => Press(f, typeof(ConstantsEditor), "buttonExport")))
            {
                Publisher.Publish(addIn.Application.ActivePresentation);
                Assert.Equal(new string[] { "LeCTo PowerPoint Add-in exception" }, dialogs.Shown.ToArray());
            }
            Assert.False(Directory.Exists(output));
        }

        [Fact]
        public void SlideShowTimingsAreExportedOnYesOnlyAndNeverOverwritten()
        {
            AddIn addIn = new AddIn();
            PowerPoint.Application application = addIn.Application;
            string folder = Path.GetDirectoryName(addIn.File);

            // The show visits slides 1, 2, 1, 2 and 3. The NextSlide after the last slide raises
            // the ContextPublisher prompt, and Yes writes Graphs.cce beside the file.
            application.StartSlideShow();
            application.NextSlide();
            application.GotoSlide(1);
            application.NextSlide();
            application.NextSlide();
            using (new Dialogs(f => Press(f, typeof(ContextPublisher), "Yes")))
                application.NextSlide();
            // Frames are keyed by their contextID, and the occurrence count and both titles are
            // then checked per frame.
            var frames = XDocument.Load(Path.Combine(folder, "Graphs.cce")).Root.Elements("frame").ToDictionary(f => (string)f.Element("contextID"));
            Assert.Equal(2, frames["256"].Descendants("occurrence").Count());
            Assert.Equal("Paths", (string)frames["257"].Element("title"));
            Assert.Equal("", (string)frames["258"].Element("title"));

            // Answering No writes nothing, so there is still one .cce file.
            application.StartSlideShow();
            using (new Dialogs(f => Press(f, typeof(ContextPublisher), "No")))
                application.EndSlideShow();
            Assert.Single(Directory.GetFiles(folder, "*.cce"));

            // A second Yes leaves Graphs.cce in place and adds another file whose name starts with
            // Graphs.
            application.StartSlideShow();
            using (new Dialogs(f => Press(f, typeof(ContextPublisher), "Yes")))
                application.EndSlideShow();
            Assert.Equal(2, Directory.GetFiles(folder, "Graphs*.cce").Length);
        }
    
        [Fact]
        public void ExportSwapsAReversedSlideRange()
        {
            // The range is entered reversed, 3 to 2. The Export click stores it swapped as 2 to 3.
            Constants constants = new Constants(new AddIn().Application.ActivePresentation);
            ConstantsEditor editor = new ConstantsEditor(constants);
            Private.Get<NumericUpDown>(editor, "numericUpDownSlRangeFrom").Value = 3;
            Private.Get<NumericUpDown>(editor, "numericUpDownSlRangeTo").Value = 2;

            Private.Click(editor, "buttonExport_Click");

            Assert.Equal(2, constants.FromSlide);
            Assert.Equal(3, constants.ToSlide);
        }

        [Fact]
        public void AMissingDocumentPropertyReadsAsEmpty()
        {
            // A presentation with only a title: the title reads back, and a property it lacks
            // reads as an empty string.
            string file = Path.Combine(Sample.NewFolder(), "bare.xml");
            File.WriteAllText(file, "<presentation><title>Bare</title></presentation>");
            PowerPoint.Presentation presentation = PowerPoint.Presentation.Open(file);

            Assert.Equal("Bare", Publisher.GetProperty(presentation.BuiltInDocumentProperties, Microsoft.Office.Interop.Word.WdBuiltInProperty.wdPropertyTitle));
            Assert.Equal("", Publisher.GetProperty(presentation.BuiltInDocumentProperties, Microsoft.Office.Interop.Word.WdBuiltInProperty.wdPropertyCompany));
        }

        [Fact]
        public void TheHiddenShapeIsWrittenOnceAndMalformedContentStopsTheSelection()
        {
            AddIn addIn = new AddIn();
            // Slide 1 is left twice, yet it keeps a single content shape.
            addIn.Application.SelectSlide(2);
            addIn.Application.SelectSlide(1);
            addIn.Application.SelectSlide(2);
            Assert.Single(addIn.Application.ActivePresentation.Slides[1].Shapes, s => s.Name == "EvsafenContent");

            // Non-XML content in the shape makes selecting slide 1 throw
            // InvalidOperationException.
            addIn.ContentShape(1).TextFrame.TextRange.Text = "not xml";
            Assert.Throws<InvalidOperationException>(() => addIn.Application.SelectSlide(1));
        }

        [Fact]
        public void IndexEditorKeepsRowsAndSlideIndicesInStep()
        {
            // The editor is built without the add-in. The Slide setter lists the two indices and
            // puts the placeholder at row 2.
            IndexEditor editor = new IndexEditor();
            Evsafen.Slide slide = new Evsafen.Slide();
            slide.indices.AddRange(new string[] { "edge", "vertex" });
            editor.Slide = slide;
            Assert.IsType<NewIndexItem>(editor.Items[2]);

            // Inserting at 1 puts both the row and the string between edge and vertex. StopEditing
            // then replaces new index with path at that same position.
            IndexItem inserted = editor.AddNewIndex(1);
            inserted.StartEditing();
            IndexItem.editor.Text = "path";
            inserted.StopEditing();
            Assert.Equal(new string[] { "edge", "path", "vertex" }, slide.indices.ToArray());

            // Deleting row 0 removes edge from the rows and from the list, so path moves up to row
            // 0.
            editor.DeleteIndex((IndexItem)editor.Items[0]);
            Assert.Equal(new string[] { "path", "vertex" }, slide.indices.ToArray());
            Assert.Equal("path", editor.Items[0].Text);
        }

        static Evsafen.FAQ Faq(string question, string uri)
        {
            Evsafen.FAQ faq = new Evsafen.FAQ(question);
            faq.Uri = uri;
            return faq;
        }

        [Fact]
        public void FAQEditorWritesAnAnswerOnlyIntoItsOwnQuestion()
        {
            FAQEditor editor = new FAQEditor();
            Evsafen.Slide first = new Evsafen.Slide(), second = new Evsafen.Slide();
            first.faqs.AddRange(new[] { Faq("Where?", "http://localhost/where"), Faq("Why?", "") });
            second.faqs.AddRange(new[] { Faq("Who?", "http://localhost/who"), Faq("When?", "http://localhost/when") });
            ListBox list = Private.Get<ListBox>(editor, "listboxQuestions");
            RichTextBox answer = Private.Get<RichTextBox>(editor, "richTextBoxAnswer");
            editor.Slide = first;

            // A click below the rows selects nothing.
            Private.Click(editor, "listboxQuestions_MouseClick");

            // The row is chosen with the keyboard, and the pointer then leaves the edited answer.
            list.SelectedIndex = 1;
            // With the row chosen, the click starts editing its answer. Setting the text and then
            // losing focus commits it to first.faqs[1] and keeps row 1 selected.
            Private.Click(editor, "richTextBox_Click");
            answer.Text = "http://localhost/why";
            Private.Click(editor, "richTextBox_LostFocus");
            Assert.Equal(1, list.SelectedIndex);
            Assert.Equal("http://localhost/why", first.faqs[1].Uri);

            // An answer being edited when the slide changes stays with the slide it came from.
            Private.Click(editor, "richTextBox_Click");
            editor.Slide = second;
            list.SelectedIndex = 0;
            Private.Click(editor, "listboxQuestions_MouseClick");
            // The other row of the second slide keeps its own URI, so the text typed for the first
            // slide was not written into it.
            Assert.Equal("http://localhost/when", second.faqs[1].Uri);
        }

        [Fact]
        public void EditorsIgnoreClicksOffTheirRowsAndNodes()
        {
            AddIn addIn = new AddIn();
            // A left double click at x 10, y 150, below the few rows, goes to the link and web
            // editors. The check is that this runs without error.
            MouseEventArgs below = new MouseEventArgs(MouseButtons.Left, 2, 10, 150, 0);
            foreach (ListView editor in new ListView[] { addIn.Editor<LinkEditor>("linkEditor"), addIn.Editor<WebEditor>("webEditor") })
                Private.Call(editor, "OnMouseDoubleClick", below);

            // Add new answer, from a menu left over from a question, while a placeholder is selected.
            Private.Click(addIn.Content, "addNewAnswerToolStripMenuItem_Click");
            // The question tree still holds only its placeholder node.
            Assert.IsType<NewQuestionNode>(Assert.Single(addIn.Editor<QuestionEditor>("questionEditor").Nodes.Cast<TreeNode>()));
        }

        [Fact]
        public void AClosedEditorLeavesTheSharedEditorBoxesToTheNextOne()
        {
            // Closing the shown form disposes both editors, which gives up their hold on the
            // shared static editor boxes.
            Form form = new Form();
            QuestionEditor oldQuestions = new QuestionEditor();
            form.Controls.Add(oldQuestions);
            form.Controls.Add(new LinkEditor());
            QuestionNode oldQuestion = oldQuestions.AddNewQuestion(0);
            oldQuestions.SelectedNode = oldQuestion;
            form.Show();
            form.Close();

            // New editors now own the boxes. Losing focus on the question box commits to the new
            // question only, and the old question keeps its default text.
            new LinkEditor().AddNewLink(0).StartEditingTitle();
            QuestionNode question = new QuestionEditor().AddNewQuestion(0);
            question.StartEditing();
            QuestionNode.editor.Text = "Why?";
            Private.Call(QuestionNode.editor, "OnLostFocus", EventArgs.Empty);

            Assert.Equal("Why?", question.Question.Text);
            Assert.Equal("new question", oldQuestion.Question.Text);
        }

        [Fact]
        public void QuestionMenuOffersWhatAppliesToTheNode()
        {
            QuestionEditorMenu menu = new QuestionEditorMenu();
            QuestionNode question = new QuestionNode();
            AnswerNode answer = new AnswerNode();
            // The answer is inserted under a question, so it sits in a tree when the menu is
            // prepared.
            question.Nodes.Insert(0, answer);

            menu.PrepareMenu(answer);
            // Available is checked instead of Visible. The menu is never shown, and Visible reads
            // false for items of a hidden strip, while Available keeps the value PrepareMenu set.
            Assert.True(menu.setCorrectToolStripMenuItem.Available);
            Assert.False(menu.addNewAnswerToolStripMenuItem.Available);

            // For the question placeholder, only the insert-question entry stays available.
            menu.PrepareMenu(new NewQuestionNode());
            Assert.Equal(new string[] { "Insert new question" },
                menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text).ToArray());
        }
    }
}
