namespace Evsafen.Media
{
  /// <summary>
  /// Video capture device.
  /// </summary>
  public interface IVideoSource : IMediaSource
  {
  }
}
