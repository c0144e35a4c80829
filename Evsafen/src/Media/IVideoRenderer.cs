/*
 * Disposable video output whose visibility can be switched and which reports its media Size.
 */
using System;
using System.Drawing;

namespace Evsafen.Media
{
  public interface IVideoRenderer : IDisposable
  {
    bool Visible
    {
      get;
      set;
    }

    Size MediaSize
    {
      get;
    }
  }
}
