/*
 * Volume and balance controls of an audio output, both as floats.
 */
namespace Evsafen.Media
{
  public interface IAudioRenderer
  {
    float Volume
    {
      get;
      set;
    }

    float Balance
    {
      get;
      set;
    }
  }
}
