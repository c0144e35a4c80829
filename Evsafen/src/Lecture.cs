/*
 * Holds one lecture's metadata, which media it has, and its presentations; XML serialization skips
 * the time line and the bookmarks. Slide file dependencies are collected, or rewritten between
 * absolute and relative paths, by walking every slide of every presentation. Clone produces a copy
 * with its own presentations and bookmarks, whose time line is rebuilt from the cloned
 * presentations.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Evsafen
{
  public class Lecture : ICloneable
  {
    public static string NotSpecified = "not specified";

    public string title = NotSpecified;
    public string location = NotSpecified;
    /// <summary>
    /// Defaults to the creation time, formatted with the current culture and kept as text rather
    /// than as a DateTime.
    /// </summary>
    public string date = DateTime.Now.ToString();
    public string institution = NotSpecified;
    public string lecturer = NotSpecified;

    public bool HasPrimaryVideo = true;
    public bool HasSecondaryVideo = true;
    public bool HasAudio = true;

    public List<Presentation> presentations = new List<Presentation>();
    [XmlIgnore]
    public TimeLine timeLine = new TimeLine();
    [XmlIgnore]
    public List<BookMark> bookMarks = new List<BookMark>();

    #region Dependencies

    public void MakeDependenciesAbsolute(string absolutePath)
    {
      foreach (Presentation presentation in this.presentations)
        foreach (Slide slide in presentation.slides)
          slide.MakeDependenciesAbsolute(absolutePath);
    }

    public void MakeDependenciesRelative(string relativePath)
    {
      foreach (Presentation presentation in this.presentations)
        foreach (Slide slide in presentation.slides)
          slide.MakeDependenciesRelative(relativePath);
    }

    [XmlIgnore]
    public string[] Dependencies
    {
      get
      {
        List<string> dependencies = new List<string>();
        foreach (Presentation presentation in this.presentations)
          foreach (Slide slide in presentation.slides)
            dependencies.AddRange(slide.Dependencies);
        // Duplicates are kept, so a file used by two slides appears twice.
        return dependencies.ToArray();
      }
    }

    #endregion

    #region Cloning

    public object Clone()
    {
      Lecture target = new Lecture();

      target.institution = String.Copy(institution);
      target.lecturer = String.Copy(lecturer);
      target.location = String.Copy(location);
      target.title = String.Copy(title);
      target.date = String.Copy(date);

      target.HasAudio = this.HasAudio;
      target.HasPrimaryVideo = this.HasPrimaryVideo;
      target.HasSecondaryVideo = this.HasSecondaryVideo;

      foreach (Presentation presentation in presentations)
        target.presentations.Add((Presentation)presentation.Clone());

      foreach (BookMark bookMark in this.bookMarks)
        target.bookMarks.Add((BookMark)bookMark.Clone());

      // Rebuilt rather than copied, so the time line refers to the cloned presentations and not to
      // the originals.
      target.timeLine = TimeLine.Create(target.presentations);

      return target;
    }

    #endregion
  }
}
