/*
 * Tests how FileManager reads and writes lecture files. Opening rebuilds the timeline, sorts the
 * slide lists, loads bookmarks and turns relative URIs absolute. Saving copies local files into a
 * folder beside the lecture and writes their URIs as relative paths. A copy that fails leaves no
 * lecture file and no copied files behind. Link and Web convert only file URIs, not http ones.
 * Each test works in fresh folders from Sample.NewFolder and starts from Sample.Lecture.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Evsafen;
using Xunit;

namespace Tests
{
    public class FileManagerTests
    {
        /// <summary>
        /// Serializes a lecture directly, so opening can be tested without the save path.
        /// FileMode.Create replaces any file already there.
        /// </summary>
        static void Write(Lecture lecture, string path)
        {
            using (FileStream file = new FileStream(path, FileMode.Create))
                new XmlSerializer(typeof(Lecture)).Serialize(file, lecture);
        }

        [Fact]
        public void OpenRebuildsTimelineSortsListsLoadsBookmarksAndMakesUrisAbsolute()
        {
            string folder = Sample.NewFolder();
            Lecture lecture = Sample.Lecture();
            // The title carries seven characters not allowed in file names plus a unique suffix.
            // In the bookmark file name that run of seven must come out as seven underscores.
            lecture.title = "Graphs?*\"<>| " + Guid.NewGuid().ToString("N");
            Slide slide = lecture.presentations[0].slides[0];
            Link handout = new Link("Handout");
            handout.Uri = "lecture/handout.txt";
            slide.links.Add(handout);
            slide.links.Add(new Link("Article"));
            Web web = new Web("Home");
            web.Uri = "http://localhost/home";
            slide.webs.Add(web);
            slide.questions.Insert(0, new Question("Why?"));
            Write(lecture, Path.Combine(folder, "lecture.xml"));
            // Bookmarks are saved to their own folder after the lecture XML was written, so Open
            // has to load them from there.
            Directory.CreateDirectory(FileManager.BookMarksPath);
            BookMark mark = new BookMark();
            mark.title = "Paths";
            mark.time = 60;
            lecture.bookMarks.Add(mark);
            FileManager.SaveLectureBookMarks(lecture);
            Assert.True(File.Exists(Path.Combine(FileManager.BookMarksPath, lecture.title.Replace("?*\"<>| ", "_______") + "_1_12_2026.bks")));

            Lecture opened = FileManager.OpenLectureFromFile(Path.Combine(folder, "lecture.xml"));

            // Open rebuilds the timeline from the bookmarks, and it reaches the slide titled
            // Paths.
            Assert.Equal("Paths", opened.timeLine[65].slide.title);
            Slide first = opened.presentations[0].slides[0];
            // The lists come back sorted: Article before Handout, and the question Why?, inserted
            // first, now after How many edges.
            Assert.Equal(new string[] { "edge", "vertex" }, first.indices.ToArray());
            Assert.Equal("Article", first.links[0].Title);
            Assert.Equal("How many edges has a triangle?", first.questions[0].Text);
            // The relative handout URI is resolved against the lecture's folder. The http URI is
            // left as it was.
            Assert.Equal(new Uri(Path.Combine(folder, "lecture/handout.txt")).AbsoluteUri, first.links[1].Uri);
            Assert.Equal("http://localhost/home", first.webs[0].Uri);
            Assert.Equal(60, Assert.Single(opened.bookMarks).time);
        }

        [Fact]
        public void SaveCopiesFilesWritesRelativeUrisAndOpensAgainAbsolute()
        {
            string source = Sample.NewFolder(), target = Sample.NewFolder();
            File.WriteAllText(Path.Combine(source, "handout.txt"), "handout");
            Lecture lecture = Sample.Lecture();
            FAQ faq = new FAQ("Where is the handout?");
            faq.Uri = new Uri(Path.Combine(source, "handout.txt")).AbsoluteUri;
            lecture.presentations[0].slides[1].faqs.Add(faq);
            // Null speaker notes must not stop the save.
            lecture.presentations[0].slides[1].speakerNotes = null;
            FileManager.CreateWorkingDir();

            // Copied files go into a folder named after the file up to its first dot, so
            // copy.v2.xml gives copy.
            FileManager.SaveLectureToFile(lecture, Path.Combine(target, "copy.v2.xml"));

            Assert.Equal("handout", File.ReadAllText(Path.Combine(target, "copy", "handout.txt")));
            Assert.Contains("<uri>copy/handout.txt</uri>", File.ReadAllText(Path.Combine(target, "copy.v2.xml")));
            // The lecture in memory keeps its absolute URI after saving. Only the written file
            // holds the relative one.
            Assert.Equal(faq.Uri, lecture.presentations[0].slides[1].faqs[0].Uri);
            Lecture opened = FileManager.OpenLectureFromFile(Path.Combine(target, "copy.v2.xml"));
            Assert.Equal(new Uri(Path.Combine(target, "copy", "handout.txt")).AbsoluteUri, opened.presentations[0].slides[1].faqs[0].Uri);
        }

        [Fact]
        public void SaveWithAFileThatCannotBeCopiedUndoesTheCopiesAndWritesNoLecture()
        {
            string source = Sample.NewFolder(), target = Sample.NewFolder();
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            Lecture lecture = Sample.Lecture();
            Slide slide = lecture.presentations[0].slides[0];
            // The second file doesn't exist, so its copy fails after a.txt has already been
            // copied.
            foreach (string name in new string[] { "a.txt", "missing.txt" })
            {
                Link link = new Link(name);
                link.Uri = new Uri(Path.Combine(source, name)).AbsoluteUri;
                slide.links.Add(link);
            }
            FileManager.CreateWorkingDir();

            FileManager.SaveLectureToFile(lecture, Path.Combine(target, "lecture.xml"));

            // No lecture XML is written, and the copy of a.txt is removed again, which leaves the
            // folder empty.
            Assert.False(File.Exists(Path.Combine(target, "lecture.xml")));
            Assert.Empty(Directory.GetFiles(Path.Combine(target, "lecture")));
        }

        [Fact]
        public void RelativeAndAbsoluteUrisConvertOnlyLocalFiles()
        {
            // A file URI becomes folder/name when made relative and is then made absolute under
            // the new root. An http URI comes through both calls unchanged.
            Link link = new Link("local");
            link.Uri = new Uri("/srv/talks/notes.pdf").AbsoluteUri;
            link.MakeRelative("week1");
            Assert.Equal("week1/notes.pdf", link.Uri);
            link.MakeAbsolute("/home/me/Published");
            Assert.Equal("file:///home/me/Published/week1/notes.pdf", link.Uri);

            Web web = new Web("remote");
            web.Uri = "http://localhost/a.html";
            web.MakeRelative("week1");
            web.MakeAbsolute("/home/me");
            Assert.Equal("http://localhost/a.html", web.Uri);
        }
    }
}
