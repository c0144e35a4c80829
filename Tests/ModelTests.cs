/*
 * Tests the model: finding the slide frame shown at a given second on the timeline, building the
 * permuted keyword index from slide text, and writing the user annotations to a file and reading
 * them back. PermIndexManager and UserAnnotationManager keep static settings and data, so the
 * tests set ExceptionsFilePath and IndexWordsCapital and put them back afterwards.
 */
using System.Collections.Generic;
using System.IO;
using Evsafen;
using Xunit;

namespace Tests
{
    public class ModelTests
    {
        [Fact]
        public void TimelineGivesTheFrameAtATimeAndNullOutside()
        {
            Lecture lecture = Sample.Lecture();
            TimeLine timeLine = lecture.timeLine;

            Assert.Equal("What is a graph", timeLine[0].slide.title);
            // Second 119.5 lies in the frame that starts at 60 s and lasts until the next start at
            // 120 s, so it shows Paths for 60 s.
            Assert.Equal("Paths", timeLine[119.5].slide.title);
            Assert.Equal(60, timeLine[119.5].duration);
            // Second 500 is past the last start at 120 s and still gives that frame, yet 1,000,120
            // gives null, so the last frame ends somewhere between them.
            Assert.Equal("What is a graph", timeLine[500].slide.title);
            Assert.Null(timeLine[-1]);
            Assert.Null(timeLine[120 + 1000000]);
            // An empty timeline gives null rather than throwing.
            Assert.Null(new TimeLine()[0]);

            // A second presentation whose slide starts at the same second as one before.
            Presentation other = new Presentation();
            other.slides.Add(Sample.Slide(300, "Cycles", 60));
            lecture.presentations.Add(other);
            // Starts at 0, 60 and 120 plus the new one at 60 make 4 frames, so two slides starting
            // at the same second each keep their own frame.
            Assert.Equal(4, TimeLine.Create(lecture.presentations).TimeFrames.Count);
        }

        /// <summary>
        /// One slide at 75 s, shown as 00:01:15; with text and notes nulled, only the title
        /// supplies words to the index.
        /// </summary>
        static Lecture OneSlide(string text)
        {
            Lecture lecture = new Lecture();
            Presentation presentation = new Presentation();
            Slide slide = Sample.Slide(1, text, 75);
            slide.slideText = null;
            slide.speakerNotes = null;
            presentation.slides.Add(slide);
            lecture.presentations.Add(presentation);
            return lecture;
        }

        [Fact]
        public void PermutedIndexShowsKeywordsInContextSortedWithoutShortWordsOrExceptions()
        {
            string exceptions = Path.Combine(Sample.NewFolder(), "exceptions.txt");
            // The exceptions file names "jumps", so that word never becomes a keyword.
            File.WriteAllText(exceptions, "jumps\n");
            PermIndexManager.ExceptionsFilePath = exceptions;
            PermIndexManager.IndexWordsCapital = false;

            List<PermIndexItem> index = PermIndexManager.makeIndexList(OneSlide("the Quick brown fox jumps over a CPU"));
            PermIndexManager.ExceptionsFilePath = null;

            // Words of up to three letters (the, fox, a, CPU) are dropped when IndexWordsCapital
            // is false, and sorting ignores case, so "Quick" comes after "over".
            Assert.Equal(new string[] { "brown", "over", "Quick" }, index.ConvertAll(i => i.keyword).ToArray());
            // Each entry shows up to three words on either side of its keyword, fewer at the
            // edges: "Quick" has only "the" to its left, and "over" has only "a CPU" to its right.
            Assert.Equal("the Quick brown fox jumps (00:01:15)", index[2].ToString());
            Assert.Equal("brown fox jumps over a CPU (00:01:15)", index[1].ToString());
            // With a null lecture, the list built by the call before is filtered, and "qu" matches
            // "Quick" regardless of case.
            Assert.Equal(new string[] { "Quick" }, PermIndexManager.makeIndexList(null, "qu").ConvertAll(i => i.keyword).ToArray());
        }

        [Fact]
        public void PermutedIndexTakesCapitalShortWordsWhenAsked()
        {
            // With capitals allowed, the short all-capital "CPU" is kept, while the lowercase
            // short words "cpu" and "and" are still dropped.
            PermIndexManager.IndexWordsCapital = true;
            List<PermIndexItem> index = PermIndexManager.makeIndexList(OneSlide("CPU and cpu"));
            PermIndexManager.IndexWordsCapital = false;

            List<string> keywords = index.ConvertAll(i => i.keyword);
            Assert.Contains("CPU", keywords);
            Assert.DoesNotContain("cpu", keywords);
            Assert.DoesNotContain("and", keywords);
        }

        [Fact]
        public void AnnotationsFileReadsBackEveryNoteWithItsLines()
        {
            string path = Path.Combine(Sample.NewFolder(), "mine.lua");
            UserAnnotationManager.addUserAnnotation(1, "first");
            UserAnnotationManager.addUserAnnotation(2, "two\nlines");
            // A second note for key 1 replaces the first.
            UserAnnotationManager.addUserAnnotation(1, "replaced");
            UserAnnotationManager.writeAnnotationsToFile(path);
            // Added after the write, so the read leaves key 3 empty: readFromFile replaces the
            // notes in memory rather than merging with them.
            UserAnnotationManager.addUserAnnotation(3, "not in the file");

            UserAnnotationManager.readFromFile(path);

            Assert.Equal("replaced", UserAnnotationManager.getUserAnnByKey(1).Text);
            // A note with a line break comes back with the break intact.
            Assert.Equal("two\nlines", UserAnnotationManager.getUserAnnByKey(2).Text);
            Assert.Null(UserAnnotationManager.getUserAnnByKey(3));
        }
    }
}
