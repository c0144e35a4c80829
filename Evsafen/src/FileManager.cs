/*
 * Saves and loads lectures as an XML file plus a sibling folder of copied resources, and builds
 * the per-user paths under ApplicationData. Saving clones the lecture and queues copy tasks for
 * each local dependency and for each top-level working-dir file. It runs them through a JobDialog,
 * and only on OK writes the bookmarks and the lecture XML, with dependencies made relative.
 * Loading reverses this: it deserializes with DTDs prohibited, rebuilds the timeline and sorts
 * per-slide lists. It then merges bookmarks from a .bks file keyed by sanitized title and date,
 * and makes dependencies absolute against the file's directory.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using Evsafen.GUI;
using System.Windows.Forms;

namespace Evsafen
{
    /// <summary>
    /// Helper class for all management of Lecture object files.
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// Saves lecture to file and copies all dependencies to lecture directory.
        /// </summary>
        /// <param name="lec">Lecture to be saved.</param>
        /// <param name="path">Destination file.</param>
        public static void SaveLectureToFile(Lecture lec, string path)
        {
            // The relative-path rewrite near the end is applied to this clone, not to lec.
            Lecture lecture = (Lecture)lec.Clone();
            FileInfo fi = new FileInfo(path);
            string relRoot = fi.Name;
            string[] ss = relRoot.Split('.');
            // Only the name part before the first dot is used; e.g. path "C:\talks\intro.v2.xml"
            // gives ss[0] "intro" and dir "C:\talks/intro".
            string dir = fi.Directory + "/" + ss[0];
            Directory.CreateDirectory(dir);

            JobDialog job = new JobDialog("Saving lecture");

            foreach (string file in lecture.Dependencies)
            {
                // Each dependency is parsed as an absolute URI; dependencies that are not file
                // URIs, such as http ones, are not copied.
                Uri uri = new Uri(file);
                if (uri.IsFile == false)
                    continue;

                string sourceFile = uri.LocalPath;
                FileInfo info = new FileInfo(sourceFile);
                // Only the file name is kept, so two dependencies with the same name in different
                // folders map to the same destination file.
                string destinationFile = dir + "/" + info.Name;

                job.Job.Tasks.Add(
                    new FileCopyTask(sourceFile, destinationFile)
                    );
            }
            DirectoryInfo diWorkingDir = new DirectoryInfo(WorkingDir);
            // Only top-level files of the working dir are queued; subdirectories are not copied.
            foreach (FileInfo file in diWorkingDir.GetFiles())
            {
                string destinationFile = dir + "/" + file.Name;
                job.Job.Tasks.Add(
                    new FileCopyTask(file.FullName, destinationFile)
                    );
            }

            // Runs after the copy tasks were built, so those tasks keep the absolute source paths
            // while the saved XML gets paths based on the folder name ss[0].
            lecture.MakeDependenciesRelative(ss[0]);
            // Bookmarks and the lecture XML are written only when the dialog returns OK; on any
            // other result nothing is written to path.
            if (job.Start() == System.Windows.Forms.DialogResult.OK)
            {
                SaveLectureBookMarks(lecture);
                XmlSerializer writer = new XmlSerializer(typeof(Lecture));
                // FileMode.Create replaces any existing lecture file at path.
                FileStream file = new FileStream(path, FileMode.Create);
                writer.Serialize(file, lecture);
                file.Close();
            }
        }
        public static void SaveLectureBookMarks(Lecture lecture)
        {
            // With no bookmarks nothing is written, so an older .bks for the same title and date
            // stays in place.
            if (lecture.bookMarks.Count > 0)
            {
                BookMark[] bookMarks = lecture.bookMarks.ToArray();
                XmlSerializer writer = new XmlSerializer(typeof(BookMark[]));
                // Turns spaces and characters not allowed in Windows file names into '_'; e.g.
                // title "Intro: Part 1?" becomes "Intro__Part_1_".
                string titleForMark = lecture.title.Replace(' ', '_').Replace('\'', '_').Replace('/', '_').Replace('\\', '_').Replace(':', '_')
                    .Replace('?', '_').Replace('*', '_').Replace('"', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_');
                string dateForMark = lecture.date.Replace(' ', '_').Replace('\'', '_').Replace('/', '_').Replace('\\', '_').Replace(':', '_')
                    .Replace('?', '_').Replace('*', '_').Replace('"', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_');
                // This name must match the one OpenLectureFromFile builds, as it is the only link
                // between a lecture and its bookmarks; lectures with equal title and date share
                // one file.
                string path = BookMarksPath + "\\" + titleForMark + "_" + dateForMark + ".bks";
                FileStream file = new FileStream(path, FileMode.Create);
                writer.Serialize(file, bookMarks);
                file.Close();
            }
        }


        /// <summary>
        /// Opens lecture from file.
        /// </summary>
        /// <param name="path">Lecture file path.</param>
        /// <returns>Lecture loaded from file.</returns>
        public static Lecture OpenLectureFromFile(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs in the file raise an error, and with no resolver no external resources are
            // fetched while reading.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;

            XmlSerializer reader = new XmlSerializer(typeof(Lecture));
            Lecture lecture;
            using (FileStream file = new FileStream(path, FileMode.Open))
                lecture = (Lecture)reader.Deserialize(XmlReader.Create(file, settings));

            // Recreate the timeline
            lecture.timeLine = TimeLine.Create(lecture.presentations);
            foreach (Presentation p in lecture.presentations)
            {
                foreach (Slide slide in p.slides)
                {
                    // Puts each slide's indices, links and questions into sorted order, whatever
                    // their order in the file.
                    slide.indices.Sort();
                    slide.links.Sort();
                    slide.questions.Sort();
                }
            }

            // Get book marks
            FileInfo fi = new FileInfo(path);
            string titleForMark = lecture.title.Replace(' ', '_').Replace('\'', '_').Replace('/', '_').Replace('\\', '_').Replace(':', '_')
                .Replace('?', '_').Replace('*', '_').Replace('"', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_');
            string dateForMark = lecture.date.Replace(' ', '_').Replace('\'', '_').Replace('/', '_').Replace('\\', '_').Replace(':', '_')
                .Replace('?', '_').Replace('*', '_').Replace('"', '_').Replace('<', '_').Replace('>', '_').Replace('|', '_');
            string bookMarkPath = BookMarksPath + "\\" + titleForMark + "_" + dateForMark + ".bks";
            // A missing bookmark file just means no bookmarks are added.
            if (File.Exists(bookMarkPath))
            {
                
                XmlSerializer bookMarkReader = new XmlSerializer(typeof(BookMark[]));
                BookMark[] bookMarks;
                using (FileStream bookMarkFile = File.Open(bookMarkPath, FileMode.Open))
                    bookMarks = (BookMark[])bookMarkReader.Deserialize(XmlReader.Create(bookMarkFile, settings));
                // Appended after any bookmarks the deserialized lecture already holds.
                lecture.bookMarks.AddRange(bookMarks);
            }
            

            // The lecture file's folder is the parent of the resources folder that
            // SaveLectureToFile creates, matching the relative form written there.
            lecture.MakeDependenciesAbsolute(fi.Directory.FullName);

            return lecture;
        }


        /// <summary>
        /// Working dir property.
        /// </summary>
        public static string WorkingDir
        {
            get
            {
                // Recomputed on every access, like the other path properties, from the same
                // ApplicationData base as SettingsPath.
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ExampleOrg\Evsafen\Work";
            }
        }


        /// <summary>
        /// Creates usual workind dir.
        /// </summary>
        public static void CreateWorkingDir()
        {
            // Any existing working dir is removed first, so the new one starts empty.
            RemoveWorkingDir();
            Directory.CreateDirectory(WorkingDir);
        }
        /// <summary>
        /// Clears contents of working dir.
        /// </summary>
        public static void ClearWorkingDir()
        {
            // CreateWorkingDir already removes the folder, so this has the same effect as calling
            // it alone.
            RemoveWorkingDir();
            CreateWorkingDir();
        }
        /// <summary>
        /// Removes the working dir.
        /// </summary>
        public static void RemoveWorkingDir()
        {
            string workingDir = WorkingDir;

            if (Directory.Exists(workingDir))
            {
                // Top-level files are deleted first, then the recursive delete removes the folder
                // together with any subfolders.
                string[] files = Directory.GetFiles(workingDir);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                Directory.Delete(workingDir, true);
            }
        }


        /// <summary>
        /// Path to application local settings.
        /// </summary>
        public static string SettingsPath
        {
            get
            {
                try
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ExampleOrg\Evsafen";
                }
                catch (Exception)
                {
                    // The failure is logged, then rethrown as a plain Exception without the
                    // original as its inner exception.
                    Log.WriteError("Failed to locate application settings path");
                    throw new Exception("Failed to locate application settings path");
                }
            }
        }

        /// <summary>
        /// Path to bookmarks directory
        /// </summary>
        public static string BookMarksPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ExampleOrg\Evsafen\bookmarks"; }
        }

        /// <summary>
        /// Path to working dir lecture.xml file.
        /// </summary>
        public static string LecturePath
        {
            get { return WorkingDir + @"\lecture.xml"; }
        }
        /// <summary>
        /// Path to working dir lecture.asf file.
        /// </summary>
        public static string LectureMediaPath
        {
            get { return WorkingDir + @"\lecture.asf"; }
        }
        /// <summary>
        /// Path to working dir lecture.xml file.
        /// </summary>
        public static string LectureInfoPath
        {
            // Resolves to the same file as LecturePath.
            get { return WorkingDir + @"\lecture.xml"; }
        }
    } // FileManager
} // namespace Evsafen
