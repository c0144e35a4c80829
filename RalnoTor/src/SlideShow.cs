/*
 * Records which slides of a presentation were shown and when, and writes that record to an XML
 * file with a .cce extension. AddContext merges each showing into a single entry per slide ID,
 * keeping every display time. ExportSlideShowToCceFile then writes one frame element per slide, in
 * the order each slide was first added.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RalnoTor
{
    public class SlideShow
    {
        private string presentationName;
        private string presentationPath;

        private System.Collections.Generic.List<SlideShowContext> slides;

        public SlideShow(string presentationName, string presentationPath)
        {
            this.presentationName = presentationName;
            this.presentationPath = presentationPath;
            slides = new System.Collections.Generic.List<SlideShowContext>();
        }

        public void AddContext(string slideID, string slideName, DateTime slideShowedTime)
        {
            SlideShowContext currContext = new SlideShowContext(slideID, slideName);
            // Contains and IndexOf rely on SlideShowContext.Equals, which compares IDs only. For
            // example, adding ("7","A",t1) and then ("7","B",t2) gives one entry named "A" with
            // the occurrences t1 and t2.
            if (slides.Contains(currContext))
            {
                slides[slides.IndexOf(currContext)].AddOccurence(slideShowedTime);
            }
            else
            {
                currContext.AddOccurence(slideShowedTime);
                slides.Add(currContext);
            }
        }

        public bool ExportSlideShowToCceFile()
        {
            XmlWriterSettings xsettings = new XmlWriterSettings();
            xsettings.Indent = true;
            xsettings.IndentChars = "  ";
            xsettings.NewLineOnAttributes = false;
            // Characters are not checked against the XML character range, so text that is invalid
            // in XML is not rejected at this check.
            xsettings.CheckCharacters = false;

            string filepath = presentationPath + "\\" + presentationName + ".cce";
            string currDateTime;
            // If the plain name is taken, the current local time is added to the file name, using
            // hyphens because colons are not allowed in Windows file names.
            if (File.Exists(filepath))
            {
                currDateTime = DateTime.Now.ToString("MM-dd-yyyy HH-mm-ss");
                filepath = presentationPath + "\\" + presentationName + " " + currDateTime + ".cce";
            }

            XmlWriter writer = XmlWriter.Create(filepath, xsettings);
            try
            {
                writer.WriteStartElement("presentation");
                foreach (SlideShowContext sscItem in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", sscItem.ContextId);
                    writer.WriteElementString("title", sscItem.ContextName);
                    writer.WriteStartElement("occurrences");
                    foreach (DateTime sscOccurence in sscItem.Occurrences)
                    {
                        // Only the time of day is written, as hours, minutes, seconds and
                        // milliseconds joined by colons, so the dates of occurrences are lost.
                        writer.WriteElementString("occurrence", sscOccurence.ToString("HH:mm:ss:fff"));
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.Flush();
            }
            finally
            {
                if (writer != null)
                {
                    // The writer is closed even when writing throws. The exception still
                    // propagates, so the method either returns true or throws.
                    writer.Dispose();
                }
            }

            return true;
        }
    }

    /// <summary>
    /// One slide's identity plus every time it was shown, in the order AddOccurence was called.
    /// </summary>
    public class SlideShowContext
    {
        private string contextId;
        private string contextName;
        private System.Collections.Generic.List<DateTime> occurrences;

        public SlideShowContext(string contextId, string contextName)
        {
            this.contextId = contextId;
            this.contextName = contextName;
            this.occurrences = new System.Collections.Generic.List<DateTime>();
        }

        public void AddOccurence(DateTime occurence)
        {
            occurrences.Add(occurence);
        }

        public string ContextId
        {
            get { return contextId; }
            set { contextId = value; }
        }

        public string ContextName
        {
            get { return contextName; }
            set { contextName = value; }
        }

        public System.Collections.Generic.List<DateTime> Occurrences
        {
            get
            {
                return occurrences;
            }
            set
            {
                occurrences = value;
            }
        }

        /// <summary>
        /// Two contexts are equal when their IDs match, whatever their names or occurrences.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            SlideShowContext ssc = obj as SlideShowContext;
            if (ssc == null) { return false; }
            return contextId.Equals(ssc.contextId);
        }
    }
}
