using System;

namespace Evsafen
{
  public class Log
  {
    /// <summary>
    /// Writes the message, with the time, to standard error.
    /// </summary>
    public static void WriteError(string message)
    {
      Console.Error.WriteLine(DateTime.Now.ToString() + " Error: " + message);
    }
  }
}
