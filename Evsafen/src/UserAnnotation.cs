/*
 * Pairs a slide ID with annotation text; ToString writes each value on its own line between
 * tag-shaped lines.
 */
namespace Evsafen
{
    class UserAnnotation
    {
        private int slideID;
        private string text;

        public int SlideID
        {
            get { return slideID; }
            set { slideID = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }


        public UserAnnotation(int key, string text)
        {
            this.slideID = key;
            this.text = text;
        }

        public override string ToString()
        {
            // E.g. slideID 3 and text "Hi" give "<slideID>\n3\n</slideID>\n<text>\nHi\n</text>\n".
            return "<slideID>\n" + slideID + "\n</slideID>\n" + "<text>\n" + text + "\n</text>\n";
        }
    }
}
