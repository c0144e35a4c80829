using System;
using System.Collections;
using System.Xml.Serialization;

namespace Evsafen {
	/// <summary>
	/// Question asked during slide presentation.
	/// </summary>
	public class Question: IComparable, ICloneable {
		private string text;

		/// <summary>
		/// List of possible answers.
		/// </summary>
		[XmlArrayItem(Type = typeof(Answer), ElementName = "answer")]
		public ArrayList answers;

		/// <summary>
		/// Constructor initializes text and list of answers.
		/// </summary>
		/// <param name="text">Question text.</param>
		public Question(string text) {
			this.text = text;
			answers = new ArrayList();
		}

		/// <summary>
		/// Constructor initializes text and list of answers.
		/// </summary>
		public Question() {
			text = "no question";
			answers = new ArrayList();
		}


		/// <summary>
		/// Question text.
		/// </summary>
		[XmlElement(ElementName = "text")]
		public string Text {
			get { return text; }
			// Trimming means a null value throws here; the constructor and Clone bypass the setter
			// and keep text untrimmed.
			set { text = value.Trim(); } // remove leading and trailing white space
		}

		/// <summary>
		/// Build string representation of question.
		/// </summary>
		/// <returns>Question text.</returns>
		public override string ToString() {
			return text;
		}

		/// <summary>
		/// Implementation of IComparable.CompareTo, supporting sorting and searching.
		/// Compares only text of quesitons.
		/// </summary>
		/// <param name="obj">Question object.</param>
		/// <returns>Value indicating whether this instance is equal to, or less than the specified Question object.</returns>
		public int CompareTo(object obj) {
			// A null argument also throws here, since obj.GetType() is called on null.
			Question q = obj as Question;
			if (q == null) {
				throw new Exception("Can't compare Question object to " + obj.GetType().ToString() + ".");
			}
			// Ordering is by text alone, so two questions with equal text compare as 0 whatever
			// their answers.
			return text.CompareTo(q.text);
		}

		/// <summary>
		/// Deeps copy of question and all its answers.
		/// </summary>
		/// <returns>Copy of question.</returns>
		public object Clone() {
			// Answers are cloned one by one, so editing the copy's answers leaves the original's
			// untouched.
			Question q = new Question();
			q.text = String.Copy(text);
			foreach (Answer a in answers) {
				q.answers.Add(a.Clone());
			}
			return q;
		}

	}
}
