/*
 * Application exception carrying a Fatal flag next to its message and optional inner exception.
 * Constructors that take no fatal argument set the flag to false, and it stays publicly settable
 * afterwards.
 */
using System;

namespace Evsafen
{
  public class EvsafenException : Exception
  {
    public bool Fatal;

    public EvsafenException(string message)
      : base(message)
    {
      this.Fatal = false;
    }

    public EvsafenException(string message, bool fatal)
      : base(message)
    {
      this.Fatal = fatal;
    }

    public EvsafenException(string message, Exception innerException)
      : base(message, innerException)
    {
      this.Fatal = false;
    }

    public EvsafenException(string message, Exception innerException, bool fatal)
      : base(message, innerException)
    {
      this.Fatal = fatal;
    }
  }
}
