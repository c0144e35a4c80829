// Stand-in for PowerPoint's start: PowerPoint.exe <add-in assembly> <presentation file>.
using System;

namespace PowerPointStandIn
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Exactly two arguments are required here, though PowerPoint itself also starts with
            // none.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: PowerPoint.exe <add-in assembly> <presentation file>");
                Environment.Exit(1);
            }
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new HostWindow(args[0], args[1]));
        }
    }
}
