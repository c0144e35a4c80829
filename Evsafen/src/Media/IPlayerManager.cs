/*
 * Contract for playing a Lecture. It attaches primary and secondary video to native window
 * handles, offers play, pause and stop, lets a caller seek through CurrentPosition, and reports
 * State.
 */
using System;

namespace Evsafen.Media
{
  public interface IPlayerManager : IDisposable
  {
    Lecture Lecture
    {
      get;
      set;
    }

    IntPtr PrimaryVideoWindow
    {
      get;
      set;
    }

    IntPtr SecondaryVideoWindow
    {
      get;
      set;
    }

    void Play();

    void Pause();

    void Stop();

    void SwapVideoViews();

    double Duration
    {
      get;
    }

    double CurrentPosition
    {
      get;
      set;
    }

    MediaManagerState State
    {
      get;
    }
  }
}
