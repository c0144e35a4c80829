namespace Evsafen.GUI
{
  /// <summary>
  /// Unit of work run by a Job. A task reports through Job.ProgressReport, with the progress made
  /// within the task, and Job.TaskFinished; both may be called from a worker thread.
  /// </summary>
  public abstract class Task
  {
    private Job job;

    /// <summary>
    /// Set by Job.Start.
    /// </summary>
    public Job Job
    {
      get { return this.job; }
      set { this.job = value; }
    }

    /// <summary>
    /// Work units of the task, the scale of its progress reports.
    /// </summary>
    public abstract int Length
    {
      get;
    }

    public abstract string Description
    {
      get;
    }

    public abstract void Start();

    /// <summary>
    /// Stops the task; it reports nothing afterwards.
    /// </summary>
    public abstract void Cancel();

    /// <summary>
    /// Rolls the task's work back and reports it finished.
    /// </summary>
    public abstract void Undo();
  }
}
