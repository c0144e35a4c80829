using System;
using System.IO;
using System.Windows.Forms;
using Evsafen.GUI;

namespace Evsafen
{
  static class Program
  {
    /// <summary>
    /// Starts the player, with the lecture file given as the first argument if any.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      FileManager.CreateWorkingDir();
      Directory.CreateDirectory(FileManager.BookMarksPath);
      Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
      FileManager.RemoveWorkingDir();
    }
  }
}
