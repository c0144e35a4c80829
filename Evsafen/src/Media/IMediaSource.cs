/*
 * Read-only name and description that identify a media source.
 */
namespace Evsafen.Media
{
  public interface IMediaSource
  {
    string Name
    {
      get;
    }

    string Description
    {
      get;
    }
  }
}
