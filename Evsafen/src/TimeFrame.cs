namespace Evsafen
{
  /// <summary>
  /// Span of the lecture during which one slide is shown; times are in seconds.
  /// </summary>
  public class TimeFrame
  {
    public Slide slide;
    public double startTime;
    public double duration;
  }
}
