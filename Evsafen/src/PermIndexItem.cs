using System;

namespace Evsafen
{
  /// <summary>
  /// One entry of the permuted index: a keyword with the words around it and the time its slide is
  /// first shown.
  /// </summary>
  public class PermIndexItem : IComparable
  {
    public string keyword;
    public string left;
    public string right;
    public double occurrenceTime;

    public PermIndexItem(string keyword, string left, string right, double occurrence)
    {
      this.keyword = keyword;
      this.left = left;
      this.right = right;
      this.occurrenceTime = occurrence;
    }

    /// <summary>
    /// Ordered by keyword ignoring case, then by time.
    /// </summary>
    public int CompareTo(object obj)
    {
      PermIndexItem item = (PermIndexItem)obj;
      int result = String.Compare(this.keyword, item.keyword, StringComparison.OrdinalIgnoreCase);
      if (result == 0)
        result = this.occurrenceTime.CompareTo(item.occurrenceTime);
      return result;
    }

    /// <summary>
    /// The keyword in its context, e.g. "the timeline of lectures (00:01:15)".
    /// </summary>
    public override string ToString()
    {
      return left + keyword + right + " (" + Time.FormatTime((int)occurrenceTime) + ")";
    }
  }
}
