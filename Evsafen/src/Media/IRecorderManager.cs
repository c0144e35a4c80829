/*
 * Extends the player contract with picking video and audio sources from the listed ones, and with
 * Record; Stop is declared here again.
 */
using System;

namespace Evsafen.Media
{
  public interface IRecorderManager : IPlayerManager, IDisposable
  {
    IVideoSource PrimaryVideoSource
    {
      get;
      set;
    }

    IVideoSource SecondaryVideoSource
    {
      get;
      set;
    }

    IAudioSource AudioSource
    {
      get;
      set;
    }

    IVideoSource[] VideoSources
    {
      get;
    }

    IAudioSource[] AudioSources
    {
      get;
    }

    void Record();

    void Stop();
  }
}
