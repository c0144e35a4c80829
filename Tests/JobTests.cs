/*
 * Tests Job, which runs a list of tasks, and JobDialog, which runs a job behind a Cancel button.
 * Canceling a running file copy must remove what was copied, raise JobFinished and mark the job
 * canceled, and a cancel must end even when a task's undo reports failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Evsafen.GUI;
using Xunit;

namespace Tests
{
    public class JobTests
    {
        /// <summary>
        /// Never ends by itself; records its undo.
        /// </summary>
        class WaitingTask : Evsafen.GUI.Task
        {
            /// <summary>
            /// undoFails makes Undo report failure through Job.TaskFinished(false).
            /// </summary>
            public bool undone, undoFails;
            public override int Length { get { return 10; } }
            public override string Description { get { return "Waiting"; } }
            public override void Start() { }
            public override void Cancel() { }
            /// <summary>
            /// Undo reports back at once through the static Job.TaskFinished, with true unless
            /// undoFails is set.
            /// </summary>
            public override void Undo() { undone = true; Job.TaskFinished(!undoFails); }
        }

        [Fact]
        public void CancelStopsTheCopyAndUndoesItAndTheTasksBefore()
        {
            string folder = Sample.NewFolder();
            // 4 << 20 is 4,194,304 bytes, a 4 MiB file of zeros.
            File.WriteAllBytes(Path.Combine(folder, "big.bin"), new byte[4 << 20]);
            Job job = new Job();
            // Reading Handle forces the job's window handle to be created.
            IntPtr handle = job.Handle;
            bool finished = false;
            job.JobFinished += delegate { finished = true; };
            job.Tasks.Add(new FileCopyTask(Path.Combine(folder, "big.bin"), Path.Combine(folder, "copy.bin")));
            job.Tasks.Add(new FileCopyTask(Path.Combine(folder, "big.bin"), Path.Combine(folder, "second.bin")));

            job.Start();
            job.Cancel();
            // Pumps pending window messages once before the asserts.
            Application.DoEvents();

            Assert.True(finished);
            Assert.True(job.Canceled);
            Assert.False(File.Exists(Path.Combine(folder, "copy.bin")));
            Assert.False(File.Exists(Path.Combine(folder, "second.bin")));
            // A second Cancel on a job that is already canceled throws JobException.
            Assert.Throws<JobException>(() => job.Cancel());

            // An undo that fails still ends the cancel.
            finished = false;
            // The same Job is reused with a new task list and started again.
            job.Tasks.Clear();
            WaitingTask failing = new WaitingTask();
            failing.undoFails = true;
            job.Tasks.Add(failing);
            job.Start();
            job.Cancel();
            // Start of a WaitingTask does nothing, so the task is still running when Cancel calls
            // its Undo, whose TaskFinished(false) must still end the job.
            Assert.True(finished && failing.undone);
        }

        [Fact]
        public void DialogCancelButtonUndoesTheJobAndAnswersCancel()
        {
            JobDialog dialog = new JobDialog("Saving lecture");
            WaitingTask task = new WaitingTask();
            dialog.Job.Tasks.Add(task);
            // A Forms timer ticks on the UI thread, so the click happens while dialog.Start is
            // still waiting for its result.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                timer.Stop();
                // Every Button on the dialog is clicked; the test needs the Cancel one among them.
                foreach (Control control in dialog.Controls)
                    if (control is Button)
                        ((Button)control).PerformClick();
            };
            timer.Start();

            Assert.Equal(DialogResult.Cancel, dialog.Start());
            Assert.True(task.undone);
        }
    }
}
