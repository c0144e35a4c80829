using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Evsafen
{
    /// <summary>
    /// The user's own notes, one for each slide id, kept in a .lua file.
    /// </summary>
    internal static class UserAnnotationManager
    {
        private static Dictionary<int, UserAnnotation> annotations = new Dictionary<int, UserAnnotation>();

        public static UserAnnotation getUserAnnByKey(int slideID)
        {
            UserAnnotation annotation;
            annotations.TryGetValue(slideID, out annotation);
            return annotation;
        }

        /// <summary>
        /// Adds the note, or replaces the slide's earlier one.
        /// </summary>
        public static void addUserAnnotation(int slideID, string text)
        {
            annotations[slideID] = new UserAnnotation(slideID, text);
        }

        public static void writeAnnotationsToFile(string path)
        {
            StringBuilder sb = new StringBuilder();
            foreach (UserAnnotation annotation in annotations.Values)
                sb.Append(annotation.ToString());
            File.WriteAllText(path, sb.ToString());
        }

        /// <summary>
        /// Replaces every note with those in a file written by writeAnnotationsToFile; the lines
        /// between "&lt;text&gt;" and "&lt;/text&gt;" are the note.
        /// </summary>
        public static void readFromFile(string path)
        {
            annotations.Clear();
            string[] lines = File.ReadAllLines(path);
            int slideID = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i] == "<slideID>")
                {
                    slideID = int.Parse(lines[++i]);
                }
                else if (lines[i] == "<text>")
                {
                    List<string> text = new List<string>();
                    while (++i < lines.Length && lines[i] != "</text>")
                        text.Add(lines[i]);
                    addUserAnnotation(slideID, string.Join("\n", text.ToArray()));
                }
            }
        }
    }
}
