/*
 * Modes a recorder can run in; Unknown, being first, is the default value.
 */
namespace Evsafen.Media
{
  public enum RecorderMode
  {
    Unknown,
    Player,
    Previewer,
    Recorder
  }
}
