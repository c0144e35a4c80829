using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Evsafen.GUI
{
  /// <summary>
  /// Copies one file on a worker thread, one chunk per work unit.
  /// </summary>
  public class FileCopyTask : Task
  {
    private const int ChunkSize = 65536;

    private string source;
    private string destination;
    private Thread worker;
    private volatile bool canceled;

    public FileCopyTask(string source, string destination)
    {
      this.source = source;
      this.destination = destination;
    }

    /// <summary>
    /// A missing source counts as one unit; its copy then fails.
    /// </summary>
    public override int Length
    {
      get { return File.Exists(source) ? (int)(new FileInfo(source).Length / ChunkSize) + 1 : 1; }
    }

    public override string Description
    {
      get { return "Copying " + Path.GetFileName(source); }
    }

    public override void Start()
    {
      canceled = false;
      // A file copied onto itself is already in place.
      if (Path.GetFullPath(source) == Path.GetFullPath(destination))
      {
        Job.TaskFinished(true);
        return;
      }
      worker = new Thread(Copy);
      worker.IsBackground = true;
      worker.Start();
    }

    public override void Cancel()
    {
      canceled = true;
    }

    public override void Undo()
    {
      if (worker != null)
      {
        worker.Join();
        worker = null;
        File.Delete(destination);
      }
      Job.TaskFinished(true);
    }

    private void Copy()
    {
      bool result = true;
      try
      {
        using (FileStream input = File.OpenRead(source))
        using (FileStream output = File.Create(destination))
        {
          byte[] buffer = new byte[ChunkSize];
          int read, chunks = 0;
          while (!canceled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
          {
            output.Write(buffer, 0, read);
            int progress = ++chunks;
            Report(delegate { Job.ProgressReport(progress); });
          }
        }
      }
      catch (IOException e)
      {
        Log.WriteError(e.Message);
        result = false;
      }
      catch (UnauthorizedAccessException e)
      {
        Log.WriteError(e.Message);
        result = false;
      }
      Report(delegate { Job.TaskFinished(result); });
    }

    /// <summary>
    /// Runs the report on the job's thread without waiting for it, and drops it there once the
    /// task is cancelled.
    /// </summary>
    private void Report(MethodInvoker report)
    {
      Job.BeginInvoke((MethodInvoker)delegate { if (!canceled) report(); });
    }
  }
}
