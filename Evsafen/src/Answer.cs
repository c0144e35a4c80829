/*
 * Models one answer choice of a question: its text and a correct flag, written to XML with the
 * flag as an attribute and the text as a "text" element. Answers order by their text and can be
 * cloned.
 */
using System;
using System.Xml.Serialization;

namespace Evsafen
{
    /// <summary>
    /// Klasa predstavlja odgovor na pitanje nekog slidea
    /// </summary> 
    public class Answer : IComparable,ICloneable
    {
        private string text;
        [XmlAttribute]
        public bool correct;
        /// <summary>
        /// Runs the default constructor first, then stores the text as given, without the trimming
        /// the Text setter applies.
        /// </summary>
        public Answer(string text):this()
        {
            this.text = text;
        }
        public Answer()
        {
            text = "no answer";
            correct = false;
        }

        [XmlElement(ElementName = "text")]
        public string Text
        {
            get { return this.text; }
            // Trims surrounding whitespace, so text read back from XML has none.
            set { this.text = value.Trim(); }
        }

        public override string ToString()
        {
            return text;
        }

        public int CompareTo(object obj)
        {
            Answer answer = obj as Answer;
            if (answer == null)
                throw new Exception("Can't compare Answer object to " + obj.GetType().ToString() + ".");

            // Ordering is by text alone; the correct flag plays no part.
            int result = this.text.CompareTo(answer.text);
            return result;
        }


        public object Clone()
        {
            Answer newObject = new Answer();
            newObject.correct = this.correct;
            newObject.text= string.Copy(this.text);
            return newObject;
        }
    }
}
