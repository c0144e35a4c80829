/*
 * Shared test helpers: reflection access to the windows' private fields and handlers, plus
 * builders for temporary folders, sample slides and a two-slide lecture that can be written out as
 * a lecture.xml file. Tests run one at a time across the whole assembly, and several of them set
 * static settings or the process PATH and restore them afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Evsafen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches the private parts of the windows, as the user's clicks would.
    /// </summary>
    static class Private
    {
        /// <summary>
        /// Public is included too, so Get and Call reach public members as well as private ones.
        /// </summary>
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            // Only the runtime type is searched, and GetField with these flags doesn't return a
            // private field declared on a base class, so such a field gives null and then a
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)target.GetType().GetField(field, Flags).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Walks from the runtime type up through its base types with DeclaredOnly, so
            // protected members such as a control's OnMouseDown are found and the most derived
            // declaration wins; a type that declares overloads of the name makes GetMethod throw
            // AmbiguousMatchException.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, Flags | BindingFlags.DeclaredOnly);
                if (info != null)
                    return info.Invoke(target, args);
            }
            // Reached only when no type in the chain declares a method of that name.
            throw new MissingMethodException(method);
        }

        public static void Click(object target, string handler)
        {
            // The target itself is passed as sender, with EventArgs.Empty, to fit the (object,
            // EventArgs) signature of a click handler.
            Call(target, handler, target, EventArgs.Empty);
        }
    }

    static class Sample
    {
        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call makes a new folder;
            // nothing deletes these folders.
            string folder = Path.Combine(Path.GetTempPath(), "evsafen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Text and notes are derived from the title, e.g. "Paths" gives "Paths text" and "Paths
        /// notes"; occurrences are start times in seconds, kept in the order given.
        /// </summary>
        public static Slide Slide(int id, string title, params double[] occurrences)
        {
            Slide slide = new Slide();
            slide.id = id;
            slide.title = title;
            slide.slideText = title + " text";
            slide.speakerNotes = title + " notes";
            slide.presentationName = "graphs";
            slide.occurrences.AddRange(occurrences);
            return slide;
        }

        /// <summary>
        /// Two slides: "What is a graph" at 0 and 120 s, "Paths" at 60 s.
        /// </summary>
        public static Lecture Lecture()
        {
            Lecture lecture = new Lecture();
            // A fresh GUID keeps each sample lecture's title distinct.
            lecture.title = "Graphs " + Guid.NewGuid().ToString("N");
            lecture.date = "1/12/2026";
            Presentation presentation = new Presentation();
            Slide first = Slide(256, "What is a graph", 0, 120);
            first.indices.AddRange(new string[] { "vertex", "edge" });
            Question question = new Question("How many edges has a triangle?");
            question.answers.Add(new Answer("Three"));
            first.questions.Add(question);
            Slide second = Slide(257, "Paths", 60);
            second.indices.Add("path");
            presentation.slides.Add(first);
            presentation.slides.Add(second);
            lecture.presentations.Add(presentation);
            // Built last, once both slides are in the presentation.
            lecture.timeLine = TimeLine.Create(lecture.presentations);
            return lecture;
        }

        /// <summary>
        /// Writes the lecture as "Published/lecture.xml" in a new folder and gives that file's path.
        /// </summary>
        public static string Write(Lecture lecture)
        {
            string folder = Path.Combine(NewFolder(), "Published");
            Directory.CreateDirectory(folder);
            // FileMode.Create overwrites an existing file, and the using closes the stream before
            // the path is returned, so the file is complete when read.
            using (FileStream file = new FileStream(Path.Combine(folder, "lecture.xml"), FileMode.Create))
                new XmlSerializer(typeof(Lecture)).Serialize(file, lecture);
            return Path.Combine(folder, "lecture.xml");
        }
    }
}
