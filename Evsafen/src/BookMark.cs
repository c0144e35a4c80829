using System;

namespace Evsafen
{
  /// <summary>
  /// Named point in the lecture, kept in the user's bookmarks file.
  /// </summary>
  public class BookMark : ICloneable
  {
    public string title = "no title";

    /// <summary>
    /// Time the bookmark marks, in seconds.
    /// </summary>
    public double time;

    public object Clone()
    {
      BookMark newBookMark = new BookMark();
      newBookMark.title = this.title;
      newBookMark.time = this.time;
      return newBookMark;
    }
  }
}
