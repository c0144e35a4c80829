/*
 * Gathers the settings for one export of a PowerPoint presentation: the window titles used as .alc
 * file names, the author, company and date written into each file's header, and the slide range to
 * read. The constructor fills defaults from the presentation, and the public setters let an editor
 * dialog change them before Publisher uses them.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;

namespace RalnoTor
{
    /// <summary>
    /// Holds plain values only; the properties read and write their fields with no checks, so an
    /// edited range such as FromSlide 5 and ToSlide 2 is accepted here.
    /// </summary>
    public class Constants
    {
        private string presentationTitle;
        private string quizTitle;
        private string indicesTitle;
        private string linksTitle;
        private string webTitle;
        private string faqTitle;
        private string speakerNotesTitle;
        private string slideTextTitle;
        private string author;
        private string company;
        private DateTime date;
        /// <summary>
        /// FromSlide and ToSlide are 1-based positions in the slide collection; both ends are
        /// included in the range.
        /// </summary>
        private int fromSlide;
        private int toSlide;
        private int slidesCount;


        public Constants(Presentation presentation)
        {
            // Built-in properties are read through Publisher.GetProperty, which returns an empty
            // string when a value cannot be read.
            PresentationTitle = Publisher.GetProperty(presentation.BuiltInDocumentProperties, Microsoft.Office.Interop.Word.WdBuiltInProperty.wdPropertyTitle);


            // The fixed window titles also become the output file names, for example Quiz.alc.
            QuizTitle = "Quiz";
            IndicesTitle = "Indices";
            LinksTitle = "Links";
            WebTitle = "Web";
            FaqTitle = "FAQ";
            SpeakerNotesTitle = "Speaker Notes";
            SlideTextTitle = "Slide Text";
            Author = Publisher.GetProperty(presentation.BuiltInDocumentProperties, Microsoft.Office.Interop.Word.WdBuiltInProperty.wdPropertyAuthor);
            Company = Publisher.GetProperty(presentation.BuiltInDocumentProperties, Microsoft.Office.Interop.Word.WdBuiltInProperty.wdPropertyCompany);
            // Taken once, when the object is built, so every file of one export carries the same
            // timestamp.
            Date = DateTime.Now;
            FromSlide = 1;
            // Default range covers the whole deck; with 10 slides it is 1 to 10, and an empty deck
            // gives 1 to 0, which reads no slides.
            ToSlide = presentation.Slides.Count;
            // SlidesCount keeps the deck size from construction and does not follow later edits to
            // the range.
            SlidesCount = presentation.Slides.Count;
        }

        public string PresentationTitle {
            get { return presentationTitle; }
            set { presentationTitle = value; }
        }

        public string QuizTitle
        {
            get { return quizTitle; }
            set { quizTitle = value; }
        }

        public string IndicesTitle
        {
            get { return indicesTitle; }
            set { indicesTitle = value; }
        }

        public string LinksTitle
        {
            get { return linksTitle; }
            set { linksTitle = value; }
        }

        public string WebTitle
        {
            get { return webTitle; }
            set { webTitle = value; }
        }

        public string FaqTitle
        {
            get { return faqTitle; }
            set { faqTitle = value; }
        }

        public string SpeakerNotesTitle
        {
            get { return speakerNotesTitle; }
            set { speakerNotesTitle = value; }
        }

        public string SlideTextTitle
        {
            get { return slideTextTitle; }
            set { slideTextTitle = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public int FromSlide
        {
            get { return fromSlide; }
            set { fromSlide = value; }
        }

        public int ToSlide
        {
            get { return toSlide; }
            set { toSlide = value; }
        }

        public int SlidesCount
        {
            get { return slidesCount; }
            set { slidesCount = value; }
        }
    }
}
