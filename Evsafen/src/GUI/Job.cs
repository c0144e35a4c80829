/*
 * A UserControl that runs a list of Task objects one after another and shows a progress bar, a
 * percentage and a log of task descriptions. Tasks report back through ProgressReport and
 * TaskFinished, which move onto the UI thread with Invoke when called from another thread. Cancel,
 * or a task finishing with false, switches to undoing the finished tasks, newest first. The state
 * goes from Idle to Working, possibly to Canceling, and then back to Idle, when the working lists
 * are cleared and JobFinished is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace Evsafen.GUI
{
  public delegate void JobFinishedCallback();

  public partial class Job : UserControl
  {
    enum JobState
    {
      Idle,
      Working,
      Canceling
    }

    delegate void ProgressReportDelegate(int progress);
    delegate void TaskFinishedDelegate(bool result);

    public event JobFinishedCallback JobFinished;

    private JobState state;
    /// <summary>
    /// Total Length of the tasks finished so far, or of those undone so far while canceling; the
    /// current task's own progress is added on top of this.
    /// </summary>
    private int completedWork;
    /// <summary>
    /// The list the caller fills; a run leaves it intact, so Start can be called again.
    /// </summary>
    private ArrayList tasks;
    private ArrayList tasksLeft;
    private Task curTask;
    /// <summary>
    /// Tasks completed in this run, in the order they completed.
    /// </summary>
    private ArrayList tasksFinished;
    private bool canceled;

    public Job()
    {
      InitializeComponent();
      this.tasks = new ArrayList();
      this.tasksLeft = new ArrayList();
      this.tasksFinished = new ArrayList();
      this.state = JobState.Idle;

      completedWork = 0;
    }

    public ArrayList Tasks
    {
      get { return this.tasks; }
    }

    /// <summary>
    /// Whether the last run was cancelled, by Cancel or by a failed task.
    /// </summary>
    public bool Canceled
    {
      get { return this.canceled; }
    }

    protected void AppendTaskInfo(string info)
    {
      txtTaskInfo.Text += info;
    }

    protected void ClearTaskInfo()
    {
      txtTaskInfo.Clear();
    }

    protected void SetProgress(int progress)
    {
      pbJobProgress.Value = progress;
      // With Maximum 40 and progress 10 this gives 25; a Maximum of zero, when the tasks have no
      // length, shows 100%.
      int percent = 100;
      if (pbJobProgress.Maximum > 0)
        percent = (int)(100f * progress / pbJobProgress.Maximum);
      txtPercent.Text = percent + "%";
    }

    protected void SetProgressBounds(int min, int max)
    {
      pbJobProgress.Minimum = min;
      pbJobProgress.Maximum = max;
    }

    public void Start()
    {
      if (state != JobState.Idle)
        throw new JobException("Can't start job not in the Idle state");
      state = JobState.Working;
      canceled = false;

      int workLeft = 0;
      completedWork = 0;
      foreach (Task task in tasks)
      {
        // Tasks call back into this job through Job, so it is set before any of them starts.
        task.Job = this;
        this.tasksLeft.Add(task);
        workLeft += task.Length;
      }

      ClearTaskInfo();
      // The bar spans the summed Length of all tasks: lengths 10 and 30 give 0..40.
      SetProgressBounds(0, workLeft);
      SetProgress(0);

      StartNextTask();
    }

    public void Cancel()
    {
      if (state != JobState.Working)
        throw new JobException("Can't cancel a job not in the Working state");
      state = JobState.Canceling;
      canceled = true;

      if (this.curTask != null)
      {
        this.curTask.Cancel();
        this.tasksFinished.Add(this.curTask);
        this.curTask = null;
      }

      int undoWork = 0;
      completedWork = 0;
      // With finished lengths 10 and 30 plus an interrupted 20, undoWork is 60 and the bar
      // restarts from zero as tasks are undone.
      foreach (Task task in tasksFinished)
      {
        this.tasksLeft.Add(task);
        undoWork += task.Length;
      }

      AppendTaskInfo(Environment.NewLine + "Canceling...");

      if (undoWork > 0)
      {
        SetProgressBounds(0, undoWork);
      }
      else
      {
        // With nothing to undo, the bar is shown full straight away.
        SetProgressBounds(0, 100);
        SetProgress(100);
      }

      StartNextTask();
    }

    protected void StartNextTask()
    {
      bool done = false;

      // Undo takes tasks in the reverse of the order they finished, from the back of
      // tasksFinished, so later work is undone before the work it rests on.
      if (state == JobState.Canceling) // go through the finished tasks and undo them
      {
        if (this.tasksFinished.Count > 0)
        {
          this.curTask = (Task)this.tasksFinished[this.tasksFinished.Count - 1];
          this.tasksFinished.Remove(this.curTask);
          this.curTask.Undo();
        }
        else
          done = true;
      }
      else if (state == JobState.Working)  // start the next unfinished task
      {
        if (this.tasksLeft.Count > 0)
        {
          // Taken from the front, so tasks run in the order they were added.
          this.curTask = (Task)this.tasksLeft[0];
          this.tasksLeft.Remove(this.curTask);
          AppendTaskInfo(curTask.Description + "...");
          this.curTask.Start();
        }
        else
          done = true;
      }

      if (done)
      {
        AppendTaskInfo("Done" + Environment.NewLine);

        // Clearing both lists returns the job to a state where Start can run again.
        this.tasksFinished.Clear();
        this.tasksLeft.Clear();
        state = JobState.Idle;
        if (JobFinished != null)
          JobFinished();
      }
    }

    public void TaskFinished(bool result)
    {
      if (this.InvokeRequired)
      {
        // Invoke blocks the calling thread until this handler has run on the UI thread.
        this.Invoke(new TaskFinishedDelegate(this.TaskFinished), new Object[1] { result });
        return;
      }

      if (state == JobState.Idle)
        throw new JobException("Internal error, Idle job's task finished");

      // A failed task turns the job into a cancel, rolling back completed tasks. A failed undo
      // is counted like any other, so the rollback goes on.
      if (result == false && state == JobState.Working)
      {
        Cancel();
        return;
      }

      if (state == JobState.Working)
      {
        AppendTaskInfo("Done" + Environment.NewLine);
        tasksFinished.Add(this.curTask);
      }
      completedWork += this.curTask.Length;

      this.curTask = null;
      SetProgress(completedWork);

      StartNextTask();
    }

    public void ProgressReport(int progress)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ProgressReportDelegate(this.ProgressReport), new Object[1] { progress });
        return;
      }

      if (state == JobState.Idle)
        throw new JobException("Internal error, Idle job's task reported progress");
      // progress is relative to the current task: 10 already completed plus 5 reported shows 15.
      SetProgress(completedWork + progress);
    }
  }
}
