/*
 * Builds a small fixed dialog that asks whether to export a slide show's timings. It needs no
 * event handlers because each button carries a DialogResult. Clicking either button closes a modal
 * ShowDialog with Yes or No.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalnoTor
{
    /// <summary>
    /// Asks at the end of a slide show whether its timings are exported; Yes and No close it with
    /// that result.
    /// </summary>
    public class ContextPublisher : Form
    {
        public ContextPublisher()
        {
            Label question = new Label();
            question.Text = "Export the timings of this slide show to a .cce file?";
            question.SetBounds(12, 12, 300, 34);

            Button buttonYes = new Button();
            buttonYes.Text = "Yes";
            buttonYes.DialogResult = DialogResult.Yes;
            buttonYes.SetBounds(156, 52, 75, 23);

            Button buttonNo = new Button();
            buttonNo.Text = "No";
            buttonNo.DialogResult = DialogResult.No;
            buttonNo.SetBounds(237, 52, 75, 23);

            this.Controls.AddRange(new Control[] { question, buttonYes, buttonNo });
            // Enter answers Yes and Esc answers No, so keyboard users get the same two results as
            // the buttons.
            this.AcceptButton = buttonYes;
            this.CancelButton = buttonNo;
            this.ClientSize = new Size(324, 87);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LeCTo PowerPoint Add-in";
        }
    }
}
