namespace Evsafen.Media
{
  /// <summary>
  /// Audio capture device.
  /// </summary>
  public interface IAudioSource : IMediaSource
  {
  }
}
