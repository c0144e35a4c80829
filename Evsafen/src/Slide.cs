using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evsafen
{
    ///<summary>
    ///A Slide is a level of abstraction of the presentation that contains
    ///all the information about a slide.
    ///
    ///It contains the speaker notes and slide text for all occurences of the 
    ///slide. It defines a list of occurences (in seconds) in the presentation.
    ///It defines a list of questions that are associated to the slide, as well
    ///as a list of links, a list of web references and a list of FAQs.
    ///</summary>
    public class Slide : IComparable, ICloneable
    {
        [XmlArrayItem(ElementName = "question")]
        public List<Question> questions = new List<Question>();

        [XmlArrayItem(ElementName = "link")]
        public List<Link> links = new List<Link>();

        [XmlArrayItem(ElementName = "webs")]
        public List<Web> webs = new List<Web>();

        [XmlArrayItem(ElementName = "index")]
        public List<string> indices = new List<string>();

        [XmlArrayItem(ElementName = "faq")]
        public List<FAQ> faqs = new List<FAQ>();

        [XmlArrayItem(ElementName = "occurence")]
        public List<double> occurrences = new List<double>();

        public string speakerNotes;

        public string slideText;

        public string title;

        public int id;

        public string presentationName;

        public bool isLast;

        ///<summary>
        /// If the slide has more than one instance in the presentation, this
        /// will split the slide into multiple slides without multiple instances.
        ///
        /// This is used in intelligent navigation to create a node in the navigation
        /// tree for each of the instances of the slide.
        /// </summary>
        public Slide[] Expand()
        {
            // One single-occurrence slide per occurrence. Empty occurrences yields an empty array.
            Slide[] splits = new Slide[this.occurrences.Count];
            for (int count = 0; count < this.occurrences.Count; count++)
            {
                splits[count] = new Slide();
                splits[count].title = this.title;
                splits[count].presentationName = this.presentationName;
                // These lists are shared by reference with this slide and with every split, so
                // editing one edits all. Only occurrences is a new list, and isLast is not carried
                // over.
                splits[count].questions = this.questions;
                splits[count].links = this.links;
                splits[count].webs = this.webs;
                splits[count].indices = this.indices;
                splits[count].faqs = this.faqs;
                splits[count].id = this.id;
                splits[count].slideText = this.slideText;
                splits[count].speakerNotes = this.speakerNotes;
                splits[count].occurrences = new List<double>();
                splits[count].occurrences.Add(this.occurrences[count]);
            }
            return splits;
        }

        /// <summary>
        /// Only links, webs and FAQs are rewritten. Questions and indices are untouched.
        /// </summary>
        public void MakeDependenciesAbsolute(string absolutePath)
        {
            foreach (Link l in links)
            {
                l.MakeAbsolute(absolutePath);
            }
            foreach (Web w in webs)
            {
                w.MakeAbsolute(absolutePath);
            }
            foreach (FAQ f in faqs)
            {
                f.MakeAbsolute(absolutePath);
            }
        }

        public void MakeDependenciesRelative(string relativePath)
        {
            foreach (Link l in links)
            {
                l.MakeRelative(relativePath);
            }
            foreach (Web w in webs)
            {
                w.MakeRelative(relativePath);
            }
            foreach (FAQ f in faqs)
            {
                f.MakeRelative(relativePath);
            }
        }

        [XmlIgnore]
        public string[] Dependencies {
            get
            {
                // Order is all links, then webs, then FAQs.
                List<string> dependencies = new List<string>();
                foreach (Link l in links)
                    dependencies.Add(l.Uri);
                foreach (Web w in webs)
                    dependencies.Add(w.Uri);
                foreach (FAQ f in faqs)
                    dependencies.Add(f.Uri);
                return dependencies.ToArray();
            }
        }

        public int CompareTo(object other)
        {
            // Throws InvalidCastException for a non-Slide argument. A slide with no occurrences
            // throws when indexed below.
            Slide otherSlide = (Slide)other;
            // Comparisons of Slides should only be performed in a "choir" context,
            // so that each Slide is guaranteed to only have one instance in the presentation.
            if (this.occurrences.Count > 1 || otherSlide.occurrences.Count > 1)
                throw new Exception("Unable to compare slides. One or both slides have more than one occurence.");
            // Differences are scaled to milliseconds and truncated. For example, 12.3456 against
            // 12.3451 gives 0.5, which becomes 0, so slides closer than a millisecond compare
            // equal.
            return (int)(1000 * (this.occurrences[0] - otherSlide.occurrences[0]));
        }

        public object Clone()
        {
            // Deep copy, apart from isLast, which is not copied.
            Slide newSlide = new Slide();
            foreach (Question q in this.questions)
                newSlide.questions.Add((Question)q.Clone());
            foreach (Link l in this.links)
                newSlide.links.Add((Link)l.Clone());
            foreach (Web w in this.webs)
                newSlide.webs.Add((Web)w.Clone());
            foreach (FAQ f in this.faqs)
                newSlide.faqs.Add((FAQ)f.Clone());
            foreach (string i in this.indices)
                newSlide.indices.Add(String.Copy(i));
            foreach (double o in this.occurrences)
                newSlide.occurrences.Add(o);
            newSlide.speakerNotes = this.speakerNotes;
            newSlide.slideText = this.slideText;
            newSlide.title = this.title;
            newSlide.id = this.id;
            newSlide.presentationName = this.presentationName;
            return newSlide;
        }
    }
}
