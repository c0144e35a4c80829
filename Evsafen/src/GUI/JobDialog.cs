using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsafen.GUI
{
  /// <summary>
  /// Modal window that runs a Job and closes when it ends.
  /// </summary>
  public class JobDialog : Form
  {
    private Job job;
    private Button btnCancel;

    public JobDialog(string title)
    {
      this.job = new Job();
      this.job.Location = new Point(6, 6);
      this.job.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.job.JobFinished += new JobFinishedCallback(job_JobFinished);

      this.btnCancel = new Button();
      this.btnCancel.Text = "Cancel";
      this.btnCancel.Location = new Point(295, 207);
      this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnCancel.Click += new EventHandler(btnCancel_Click);

      this.ClientSize = new Size(376, 237);
      this.Controls.Add(this.job);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.ControlBox = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = title;
    }

    public Job Job
    {
      get { return this.job; }
    }

    /// <summary>
    /// Shows the dialog and runs the job; OK when the job completed, Cancel when it was cancelled
    /// and undone.
    /// </summary>
    public DialogResult Start()
    {
      return ShowDialog();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      this.job.Start();
    }

    private void job_JobFinished()
    {
      this.DialogResult = this.job.Canceled ? DialogResult.Cancel : DialogResult.OK;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.btnCancel.Enabled = false;
      this.job.Cancel();
    }
  }
}
