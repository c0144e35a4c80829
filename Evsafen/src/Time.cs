namespace Evsafen
{
  public class Time
  {
    /// <summary>
    /// Formats seconds as "hh:mm:ss", e.g. 75 gives "00:01:15".
    /// </summary>
    public static string FormatTime(int seconds)
    {
      return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
  }
}
