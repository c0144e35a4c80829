/*
 * States reported by a media manager; Unknown, being first, is the default value.
 */
namespace Evsafen.Media
{
  public enum MediaManagerState
  {
    Unknown,
    Idle,
    Stopped,
    Paused,
    Running
  }
}
