/*
 * Exports per-slide content of a PowerPoint presentation into a folder of XML .alc files. Publish
 * builds a Constants object from the presentation and lets the user edit it in a ConstantsEditor
 * dialog. It then reads the chosen slide range into Evsafen.Slide objects by deserializing each
 * slide's EvsafenContent shape and adding the speaker notes, slide text and title. Only if every
 * slide in the range was read does it create the output folder and write seven files, each with
 * the same window header and one frame per slide. The static constants field is shared by all
 * writers, so Publish must assign it before any file is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Evsafen;
using Presentation = Microsoft.Office.Interop.PowerPoint.Presentation;

namespace RalnoTor
{
    /// <summary>
    /// All members are static; the only state is the constants field, which each call to Publish
    /// replaces.
    /// </summary>
    public class Publisher
    {
        /// <summary>
        /// Settings of the current export; every Create...Alc method reads its author, company and
        /// date from here, so those methods depend on Publish having assigned it first.
        /// </summary>
        private static Constants constants;

        /// <summary>
        /// Publishes the Evsafen questions, speaker notes etc. of all slides in the powerpoint file to 
        /// xml files that can be opened in EvsafenUI.
        /// </summary>
        /// <param name="presentation"></param>
        public static void Publish(Presentation presentation)
        {



            // Built from the presentation first, so the dialog opens with the document's title,
            // author and company, the current time, and the full slide range.
            constants = new Constants(presentation);

            ConstantsEditor editor = new ConstantsEditor(constants);
            // Any result other than OK ends Publish without reading slides or writing any file.
            DialogResult dialogResult = editor.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                //make changes from the constants edior (changes only in objects)
                constants = editor.Constants();

                // Stays null if the presentation has no slide collection, or if any slide in the
                // range threw while being read; each such slide has been reported. Both cases skip
                // the export.
                List<Evsafen.Slide> lectoslides = null;
                if (presentation.Slides != null)
                {
                    // Uses the edited range, so narrowing FromSlide and ToSlide in the dialog
                    // exports only that part of the deck.
                    lectoslides = GetEvsafenSlidesFromSlides(presentation.Slides, constants.FromSlide, constants.ToSlide);
                    // Console output is for diagnosis only; SlidesCount is the deck size at
                    // construction, not the size of the edited range.
                    Console.WriteLine("Count: " + constants.SlidesCount);
                    Console.WriteLine("From: " + constants.FromSlide);
                    Console.WriteLine("To: " + constants.ToSlide);
                    Console.WriteLine("LeCTo slides count: " + (lectoslides != null ? lectoslides.Count : 0));
                }


                if (lectoslides != null)
                {

                    // The output folder sits beside the presentation file; for example, a title of
                    // Intro gives the presentation's folder followed by \Intro_alc.
                    string path = presentation.Path + @"\" + constants.PresentationTitle + "_alc";

                    // An empty title would produce a folder named only _alc, so the presentation's
                    // Name is used in its place.
                    if (constants.PresentationTitle.Equals(""))
                    {
                        path = presentation.Path + @"\" + presentation.Name + "_alc";
                    }


                    // An existing folder is reused; files already in it stay, except those the
                    // writers replace under the same names.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }


                    // Writes the seven files one after another; an exception from any writer
                    // leaves Publish before the success message, and files written before it
                    // remain on disk.
                    CreateXmlFilesFromSlides(lectoslides, path, presentation);
                    MessageBox.Show(".alc files successfully exported. ", "LeCTo PowerPoint Message");
                }
            }




        }


        /// <summary>
        /// Creates Xml-Files for questions, indices, links, web and faqs
        /// </summary>
        /// <param name="slides"></param>
        /// <param name="path"></param>
        /// <param name="presentation"></param>
        private static void CreateXmlFilesFromSlides(List<Evsafen.Slide> slides, string path, Presentation presentation)
        {
            //create XmlWriterSettings
            XmlWriterSettings settings = new XmlWriterSettings();
            // One settings object serves all seven writers, so every file is indented with two
            // spaces and keeps attributes on the element's own line.
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.NewLineOnAttributes = false;
            // With character checking off, characters that XML does not allow in text are written
            // through rather than throwing, so odd characters in slide content do not stop the
            // export.
            settings.CheckCharacters = false;

            // Each title becomes the file name Title.alc inside path; if two titles are equal, the
            // later writer overwrites the earlier file.
            CreateQuestionsAlc(slides, settings, path, constants.QuizTitle);
            CreateIndicesAlc(slides, settings, path, constants.IndicesTitle);
            CreateLinksAlc(slides, settings, path, constants.LinksTitle);
            CreateWebsAlc(slides, settings, path, constants.WebTitle);
            CreateFaqsAlc(slides, settings, path, constants.FaqTitle);
            CreateSpeakerNotesAlc(slides, settings, path, constants.SpeakerNotesTitle);
            CreateSlideTextAlc(slides, settings, path, constants.SlideTextTitle);
        }

        //creates the slide text Xml
        private static void CreateSlideTextAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                // The root's type attribute tells the reader of the file what kind of content the
                // frames hold; plain text bodies use other.
                writer.WriteStartElement("alc");
                writer.WriteAttributeString("type", "other");


                // Every writer emits this same header apart from the title and the root type: a
                // 250 by 150 window at position 300, 200, resizable, on top, with autoOn false.
                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                // The date uses the current culture's default DateTime format, so the same export
                // reads differently on machines with different regional settings.
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                // One frame per read slide, in range order; contextID is the PowerPoint SlideID,
                // which stays with a slide when the deck is reordered, unlike its position.
                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());
                    writer.WriteElementString("content", slide.slideText);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                // Disposal at the end of the using block closes the file, so the next writer can
                // open its own.
                writer.Flush();
            }
        }

        //creates the speaker notes Xml
        private static void CreateSpeakerNotesAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                writer.WriteStartElement("alc");
                writer.WriteAttributeString("type", "other");


                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                // The content is the notes text gathered in GetEvsafenSlidesFromSlides; it is
                // empty when the notes page has no body text.
                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());
                    writer.WriteElementString("content", slide.speakerNotes);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.Flush();
            }
        }


        //creates the faq.xml
        private static void CreateFaqsAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                writer.WriteStartElement("alc");
                writer.WriteAttributeString("type", "other");


                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                // Each FAQ adds its question, a break, its Uri and two breaks; for example, one
                // FAQ with question Q1 and Uri U1 gives Q1</br>U1</br></br>, and a slide with no
                // FAQs gets empty content.
                string htmlText;
                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());
                    
                    htmlText = "";
                    foreach (FAQ faq in slide.faqs)
                    {
                        htmlText += faq.Question;
                        // The HTML break tags are written as text, so the writer escapes them to
                        // &lt;/br&gt;. The viewer has to unescape them to show line breaks.
                        htmlText += "</br>";
                        htmlText += faq.Uri;
                        htmlText += "</br></br>";
                    }
                    // The whole HTML-like string goes out as one text node, which is why the break
                    // tags end up escaped.
                    writer.WriteElementString("content", htmlText);

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.Flush();
            }
        }

        //creates the links.xml
        private static void CreateLinksAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                writer.WriteStartElement("alc");
                // Unlike the text writers, this file nests elements inside content, and its root
                // type is links instead of other.
                writer.WriteAttributeString("type", "links");


                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                

                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());
                    

                    // content holds one link element per link, each with linkTitle and linkTo; a
                    // slide without links still gets an empty content element, so every slide
                    // keeps a frame.
                    writer.WriteStartElement("content");
                    foreach (Link link in slide.links)
                    {
                        writer.WriteStartElement("link");
                        writer.WriteElementString("linkTitle", link.Title);
                        writer.WriteElementString("linkTo", link.Uri);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.Flush();
            }
        }

        //creates the web.xml
        private static void CreateWebsAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                writer.WriteStartElement("alc");
                // The web file carries one address per slide instead of a list.
                writer.WriteAttributeString("type", "web");


                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                string content;
                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());

                    content = "";
                    // Only the first web entry is exported and later ones are dropped; a slide
                    // with none gets empty content.
                    if (slide.webs.Count > 0)
                    {
                        content = slide.webs[0].Uri;
                    }
                        
                    writer.WriteElementString("content", content);

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.Flush();
            }
        }

        //creates the indices.xml
        private static void CreateIndicesAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                writer.WriteStartElement("alc");
                writer.WriteAttributeString("type", "other");


                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                string indicesText;
                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());

                    // Indices are joined with a break after each one; for example, a and b give
                    // a</br>b</br>, escaped by the writer in the same way as the FAQ text.
                    indicesText = "";
                    foreach (string index in slide.indices)
                    {
                        indicesText += index;
                        indicesText += "</br>";
                    }
                    writer.WriteElementString("content", indicesText);

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.Flush();
            }
        }


        /// <summary>
        /// Creates the .alc file for the questions of all slides
        /// </summary>
        /// <param name="slides"></param>
        /// <param name="path"></param>
        private static void CreateQuestionsAlc(List<Evsafen.Slide> slides, XmlWriterSettings settings, string path, string title)
        {
            
            //open XmlWriter
            using (XmlWriter writer = XmlWriter.Create(path + @"\" + title + ".alc", settings))
            {
                writer.WriteStartElement("alc");
                // The quiz file nests question elements in each frame's content, each holding a
                // questionText and its answer elements.
                writer.WriteAttributeString("type", "quiz");


                writer.WriteStartElement("window");
                writer.WriteElementString("title", title);
                writer.WriteElementString("author", constants.Author);
                writer.WriteElementString("company", constants.Company);
                writer.WriteElementString("date", constants.Date.ToString());

                writer.WriteStartElement("size");
                writer.WriteElementString("width", "250");
                writer.WriteElementString("height", "150");
                writer.WriteEndElement();

                writer.WriteElementString("resizable", "true");
                writer.WriteElementString("ontop", "true");

                writer.WriteStartElement("location");
                writer.WriteElementString("positionX", "300");
                writer.WriteElementString("positionY", "200");
                writer.WriteEndElement();

                writer.WriteElementString("autoOn", "false");
                writer.WriteEndElement(); //end window


                foreach (Evsafen.Slide slide in slides)
                {
                    writer.WriteStartElement("frame");
                    writer.WriteElementString("contextID", slide.id.ToString());

                    writer.WriteStartElement("content");
                    foreach (Question question in slide.questions)
                    {

                        writer.WriteStartElement("question");
                        writer.WriteElementString("questionText", question.Text);

                        // Answers keep the order of the question's answer list, so the viewer sees
                        // them in the order they were stored.
                        foreach (Answer answer in question.answers)
                        {
                            writer.WriteStartElement("answer");
                            // The flag's string form is lowercased, so a value of True is written
                            // as true and False as false.
                            writer.WriteAttributeString("correct", answer.correct.ToString().ToLower());
                            // The answer text is written as the element's text node next to the
                            // correct attribute, not as a child element.
                            writer.WriteString(answer.Text);
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement(); //end "question"   
                    }
                    writer.WriteEndElement(); //end "content" 
                    writer.WriteEndElement(); //end slide frame
                }
                 
                writer.WriteEndElement(); //end "alc"

                writer.Flush();
            }
        }


        /// <summary>
        /// Generates a list of Evsafen.Slide objects from powerpoint slides.
        /// Reads the serialized content shape of each slide, its speaker notes, text and title.
        /// Returns null if any slide could not be read, after showing the user each such slide.
        /// </summary>
        /// <param name="slides"></param>
        /// <returns></returns>
        private static List<Evsafen.Slide> GetEvsafenSlidesFromSlides(Slides slides, int fromSlide, int toSlide)
        {
            // One serializer is built for the Evsafen.Slide type and reused for every slide in the
            // range.
            XmlSerializer serializer = new XmlSerializer(typeof(Evsafen.Slide));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so the shape text is read without
            // processing DTDs or loading external resources.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;

            // Cleared by the first slide that throws; the loop still reads the remaining slides so
            // that every failure gets its own message before null is returned.
            bool everythingOk = true;

            List<Evsafen.Slide> evsafenSlides = new List<Evsafen.Slide>();
            Microsoft.Office.Interop.PowerPoint.Slide currentSlide;

            //initialize slide list for all slides between 'from' and 'to'
            for (int i = fromSlide; i <= toSlide; i++)
            {
                // Slides are indexed from 1, and this access is outside the try, so an exception
                // from it is not caught here and leaves the method.
                currentSlide = slides[i];

                try
                {
                    // The shape count is read once; the loop below only reads shapes and never
                    // adds or removes them.
                    int shapeCount = currentSlide.Shapes.Count;

                    // go through all shapes of current slide
                    for (int shapeIndex = 0; shapeIndex < shapeCount; shapeIndex++)
                    {
                        // Shape indices are 1-based, so the loop counter is shifted by one. Only
                        // the first shape named exactly EvsafenContent is used for each slide.
                        if (currentSlide.Shapes[shapeIndex + 1].Name.CompareTo("EvsafenContent") == 0)
                        {
                            // The shape's text must deserialize as a Evsafen.Slide. Malformed
                            // text throws and is caught below, which fails the whole export.
                            Evsafen.Slide evsafenSlide = (Evsafen.Slide)serializer.Deserialize(XmlReader.Create(new StringReader(currentSlide.Shapes[shapeIndex + 1].TextFrame.TextRange.Text), readerSettings));
                            // The PowerPoint SlideID overwrites any id that came from the
                            // deserialized text, so each frame points at the real slide.
                            evsafenSlide.id = currentSlide.SlideID;

                            //find all notes for current slide
                            StringBuilder sb = new StringBuilder();

                            // Only body placeholders on the notes page that have text are
                            // collected, and every other shape is skipped; the texts are joined
                            // with no separator and normalized to Unicode form C.
                            foreach (Shape s in currentSlide.NotesPage.Shapes)
                            {
                                if (s.Type == MsoShapeType.msoPlaceholder &&
                                    (
                                        s.PlaceholderFormat.Type == PpPlaceholderType.ppPlaceholderBody &&
                                        s.HasTextFrame == MsoTriState.msoTrue &&
                                        s.TextFrame.HasText == MsoTriState.msoTrue
                                    )
                                   )
                                {
                                    sb.Append(s.TextFrame.TextRange.Text.Normalize());
                                }
                            }
                            evsafenSlide.speakerNotes = sb.ToString();


                            // The slide text comes from the shape at position 2 in the slide's
                            // shape order, whatever shape sits there, not from a shape chosen by
                            // name.
                            string text = currentSlide.Shapes[2].TextFrame.TextRange.Text;

                            evsafenSlide.slideText = text;


                            // The title placeholder is used when the slide has one; otherwise the
                            // slide's Name stands in, so the title is never left unset.
                            if (currentSlide.Shapes.HasTitle == MsoTriState.msoTrue)
                            {
                                evsafenSlide.title = currentSlide.Shapes.Title.TextFrame.TextRange.Text;
                            }
                            else
                            {
                                evsafenSlide.title = currentSlide.Name;
                            }



                            // Slides without a EvsafenContent shape are skipped, so the result
                            // can hold fewer slides than the chosen range.
                            evsafenSlides.Add(evsafenSlide);
                            // Leaving the shape loop here moves straight on to the next slide in
                            // the range.
                            break; //EXIT
                        }
                    }
                }
                catch (Exception exc)
                {
                    everythingOk = false;
                    // One message box per failing slide, each naming the slide by its position i
                    // in the deck.
                    MessageBox.Show("Slide " + i + " could not be read: " + exc.Message, "LeCTo PowerPoint Add-in exception");
                }
            }


            // All or nothing: a single failed slide discards every slide already read, and Publish
            // then writes no files.
            if (everythingOk)
            {
                return evsafenSlides;
            }

            return null;
        }


        /// <summary>
        /// Returns the requested built-in property as a string, or an empty string when reading its
        /// Value throws; a null Value also ends up as an empty string, because calling ToString on
        /// null throws and the catch handles it.
        /// </summary>
        public static string GetProperty(object properties, Microsoft.Office.Interop.Word.WdBuiltInProperty property)
        {
            // Calls the collection's indexer, Item(property), by reflection, because the
            // properties object is a COM object with no typed interface. This call is outside the
            // try block, so an unknown property index throws to the caller instead of returning an
            // empty string.
            object propertyItem = GetPropertyValue(properties, "Item", new object[] { property });

            object value = null;
            string result;
            try
            {
                // Take a Value property object, if the requested one exists
                value = GetPropertyValue(propertyItem, "Value");

                // Try to convert it to the string
                result = value.ToString();
            }
            catch
            {
                // If the property does not exist, return the empty string.
                result = "";
            }
            return result;
        }


        /// <summary>
        /// Retrieves the specified property of the object
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static object GetPropertyValue(object source, string name, params object[] parameters)
        {
            //retrieve source.name(parameters[0],parameters[1],...) 
            //result = source.name
            return source.GetType().InvokeMember(
                name, BindingFlags.GetProperty, null, source, parameters);
        }
    }
}
