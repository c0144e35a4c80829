// Stand-in for PowerPoint's object model: plain in-memory classes with only the members the
// add-in and the stand-in host use. A presentation is kept in an XML file of the stand-in's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpPlaceholderType
    {
        ppPlaceholderTitle = 1,
        ppPlaceholderBody = 2
    }

    public delegate void EApplication_PresentationCloseEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationBeforeSaveEventHandler(Presentation Pres, ref bool Cancel);
    public delegate void EApplication_SlideSelectionChangedEventHandler(SlideRange SldRange);
    public delegate void EApplication_SlideShowBeginEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowNextSlideEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowEndEventHandler(Presentation Pres);

    /// <summary>
    /// The application with one open presentation. The methods below the events are what the
    /// host window does on the user's commands.
    /// </summary>
    public class Application
    {
        public Application()
        {
            CommandBars = new CommandBars();
            ActiveWindow = new DocumentWindow();
        }

        public CommandBars CommandBars { get; private set; }

        public DocumentWindow ActiveWindow { get; private set; }

        public Presentation ActivePresentation { get; set; }

        /// <summary>
        /// The running slide show, or null.
        /// </summary>
        public SlideShowWindow SlideShowWindow { get; private set; }

        public event EApplication_PresentationCloseEventHandler PresentationClose;
        public event EApplication_PresentationBeforeSaveEventHandler PresentationBeforeSave;
        public event EApplication_SlideSelectionChangedEventHandler SlideSelectionChanged;
        public event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        public event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        public event EApplication_SlideShowEndEventHandler SlideShowEnd;

        public void SelectSlide(int index)
        {
            Slide slide = ActivePresentation.Slides[index];
            ActiveWindow.View.Slide = slide;
            if (SlideSelectionChanged != null)
                SlideSelectionChanged(new SlideRange(slide.Shapes));
        }

        /// <summary>
        /// Writes the presentation file unless a PresentationBeforeSave handler cancels.
        /// </summary>
        public bool Save()
        {
            bool cancel = false;
            if (PresentationBeforeSave != null)
                PresentationBeforeSave(ActivePresentation, ref cancel);
            if (!cancel)
                ActivePresentation.Save();
            return !cancel;
        }

        /// <summary>
        /// This only raises PresentationClose: the presentation stays open and ActivePresentation
        /// is left as it was. PowerPoint closes the presentation after the event.
        /// </summary>
        public void Close()
        {
            if (PresentationClose != null)
                PresentationClose(ActivePresentation);
        }

        public void StartSlideShow()
        {
            SlideShowWindow = new SlideShowWindow(ActivePresentation);
            if (SlideShowBegin != null)
                SlideShowBegin(SlideShowWindow);
            GotoSlide(1);
        }

        public void GotoSlide(int index)
        {
            SlideShowWindow.View.Slide = ActivePresentation.Slides[index];
            if (SlideShowNextSlide != null)
                SlideShowNextSlide(SlideShowWindow);
        }

        /// <summary>
        /// Goes to the following slide, or ends the show after the last one.
        /// </summary>
        public void NextSlide()
        {
            int index = ActivePresentation.Slides.IndexOf(SlideShowWindow.View.Slide);
            if (index < ActivePresentation.Slides.Count)
                GotoSlide(index + 1);
            else
                EndSlideShow();
        }

        public void EndSlideShow()
        {
            SlideShowWindow = null;
            if (SlideShowEnd != null)
                SlideShowEnd(ActivePresentation);
        }
    }

    public class DocumentWindow
    {
        public DocumentWindow()
        {
            View = new View();
        }

        public View View { get; private set; }
    }

    public class View
    {
        public Slide Slide { get; set; }
    }

    public class SlideShowWindow
    {
        public SlideShowWindow(Presentation presentation)
        {
            Presentation = presentation;
            View = new View();
        }

        public Presentation Presentation { get; private set; }

        public View View { get; private set; }
    }

    public class Presentation
    {
        private string fullName;

        public Presentation()
        {
            Slides = new Slides();
            BuiltInDocumentProperties = new DocumentProperties();
        }

        /// <summary>
        /// The file name, e.g. "sample.xml".
        /// </summary>
        public string Name { get { return System.IO.Path.GetFileName(fullName); } }

        /// <summary>
        /// The folder the file is in.
        /// </summary>
        public string Path { get { return System.IO.Path.GetDirectoryName(fullName); } }

        public Slides Slides { get; private set; }

        public DocumentProperties BuiltInDocumentProperties { get; private set; }

        public static Presentation Open(string fileName)
        {
            Presentation presentation = new Presentation();
            presentation.fullName = System.IO.Path.GetFullPath(fileName);
            XElement root = XDocument.Load(fileName).Root;
            foreach (WdBuiltInProperty property in DocumentProperties.Names.Keys)
            {
                XElement value = root.Element(DocumentProperties.Names[property]);
                if (value != null)
                    presentation.BuiltInDocumentProperties.values[property] = value.Value;
            }
            foreach (XElement element in root.Elements("slide"))
            {
                Slide slide = new Slide((int)element.Attribute("id"), (string)element.Attribute("name"));
                foreach (XElement shape in element.Elements("shape"))
                    slide.Shapes.Add(new Shape((string)shape.Attribute("name"), (string)shape.Attribute("kind"),
                        (bool?)shape.Attribute("visible") ?? true, shape.Value));
                string notes = (string)element.Element("notes");
                if (notes != null)
                    slide.NotesPage.Shapes.Add(new Shape("Notes", Shape.BodyKind, true, notes));
                presentation.Slides.Add(slide);
            }
            return presentation;
        }

        /// <summary>
        /// Writes the presentation in the form Open reads.
        /// </summary>
        public void Save()
        {
            XElement root = new XElement("presentation");
            foreach (KeyValuePair<WdBuiltInProperty, string> value in BuiltInDocumentProperties.values)
                root.Add(new XElement(DocumentProperties.Names[value.Key], value.Value));
            foreach (Slide slide in Slides)
            {
                XElement element = new XElement("slide", new XAttribute("id", slide.SlideID), new XAttribute("name", slide.Name));
                foreach (Shape shape in slide.NotesPage.Shapes)
                    element.Add(new XElement("notes", shape.TextFrame.TextRange.Text));
                foreach (Shape shape in slide.Shapes)
                    element.Add(new XElement("shape", new XAttribute("name", shape.Name), new XAttribute("kind", shape.kind),
                        new XAttribute("visible", shape.Visible == MsoTriState.msoTrue), shape.TextFrame.TextRange.Text));
                root.Add(element);
            }
            new XDocument(root).Save(fullName);
        }
    }

    /// <summary>
    /// Title, author and company; Item(property).Value is null for one the file does not give.
    /// </summary>
    public class DocumentProperties
    {
        internal static readonly Dictionary<WdBuiltInProperty, string> Names = new Dictionary<WdBuiltInProperty, string>
        {
            { WdBuiltInProperty.wdPropertyTitle, "title" },
            { WdBuiltInProperty.wdPropertyAuthor, "author" },
            { WdBuiltInProperty.wdPropertyCompany, "company" }
        };

        internal readonly Dictionary<WdBuiltInProperty, string> values = new Dictionary<WdBuiltInProperty, string>();

        public DocumentProperty this[WdBuiltInProperty property]
        {
            get
            {
                string value;
                values.TryGetValue(property, out value);
                return new DocumentProperty(value);
            }
        }
    }

    public class DocumentProperty
    {
        internal DocumentProperty(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    /// <summary>
    /// A collection numbered from 1, as the host's collections are.
    /// </summary>
    public class OneBasedList<T> : IEnumerable<T>
    {
        protected readonly List<T> items = new List<T>();

        public int Count { get { return items.Count; } }

        public T this[int index] { get { return items[index - 1]; } }

        internal void Add(T item)
        {
            items.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Slides : OneBasedList<Slide>
    {
        public int IndexOf(Slide slide)
        {
            return items.IndexOf(slide) + 1;
        }
    }

    public class Slide
    {
        public Slide(int slideID, string name)
        {
            SlideID = slideID;
            Name = name;
            Shapes = new Shapes();
            NotesPage = new SlideRange(new Shapes());
        }

        public int SlideID { get; private set; }

        public string Name { get; set; }

        public Shapes Shapes { get; private set; }

        public SlideRange NotesPage { get; private set; }
    }

    public class SlideRange
    {
        public SlideRange(Shapes shapes)
        {
            Shapes = shapes;
        }

        public Shapes Shapes { get; private set; }
    }

    public class Shapes : OneBasedList<Shape>
    {
        public MsoTriState HasTitle
        {
            get { return Title != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        /// <summary>
        /// This gives null when no shape is a title placeholder. PowerPoint raises an error
        /// instead, which is why HasTitle is the check to make first.
        /// </summary>
        public Shape Title
        {
            get { return items.FirstOrDefault(shape => shape.kind == Shape.TitleKind); }
        }

        /// <summary>
        /// Orientation, Left, Top, Width and Height are ignored, and the new box starts empty and
        /// visible. PowerPoint places and sizes the text box from these arguments.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape shape = new Shape("TextBox " + (Count + 1), Shape.TextBoxKind, true, "");
            items.Add(shape);
            return shape;
        }
    }

    /// <summary>
    /// A title or body placeholder, or a text box; every shape holds text.
    /// </summary>
    public class Shape
    {
        internal const string TitleKind = "title";
        internal const string BodyKind = "body";
        internal const string TextBoxKind = "textbox";

        internal readonly string kind;

        internal Shape(string name, string kind, bool visible, string text)
        {
            Name = name;
            this.kind = kind;
            Visible = visible ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            TextFrame = new TextFrame(text);
        }

        public string Name { get; set; }

        public MsoTriState Visible { get; set; }

        public MsoShapeType Type
        {
            get { return kind == TextBoxKind ? MsoShapeType.msoTextBox : MsoShapeType.msoPlaceholder; }
        }

        /// <summary>
        /// A text box here reports ppPlaceholderBody. In PowerPoint, reading PlaceholderFormat on a
        /// shape that is not a placeholder raises an error.
        /// </summary>
        public PlaceholderFormat PlaceholderFormat
        {
            get { return new PlaceholderFormat(kind == TitleKind ? PpPlaceholderType.ppPlaceholderTitle : PpPlaceholderType.ppPlaceholderBody); }
        }

        /// <summary>
        /// This is fixed at msoTrue. In PowerPoint it is msoFalse for shapes that hold no text,
        /// such as pictures.
        /// </summary>
        public MsoTriState HasTextFrame
        {
            get { return MsoTriState.msoTrue; }
        }

        public TextFrame TextFrame { get; private set; }
    }

    public class PlaceholderFormat
    {
        internal PlaceholderFormat(PpPlaceholderType type)
        {
            Type = type;
        }

        public PpPlaceholderType Type { get; private set; }
    }

    public class TextFrame
    {
        internal TextFrame(string text)
        {
            TextRange = new TextRange();
            TextRange.Text = text;
        }

        public MsoTriState HasText
        {
            get { return TextRange.Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public TextRange TextRange { get; private set; }
    }

    public class TextRange
    {
        public string Text { get; set; }
    }
}
