/*
 * Shows the current PermIndexManager settings in a fixed-size dialog. The settings are written
 * back only in the OK handler, so Cancel leaves every setting as it was. Each control starts from
 * the stored value, so reopening the dialog shows the last accepted settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsafen.GUI
{
  /// <summary>
  /// Edits the permuted index settings; they apply to the next index update.
  /// </summary>
  public class PermIndexOptions : Form
  {
    private CheckBox cbIndexWordsCapital;
    private NumericUpDown nudWordsLeft;
    private NumericUpDown nudWordsRight;
    private NumericUpDown nudLengthNotToIndex;
    private TextBox tbExceptionsFile;
    private Button btnBrowse;
    private Button btnOK;
    private Button btnCancel;

    public PermIndexOptions()
    {
      this.cbIndexWordsCapital = new CheckBox();
      this.cbIndexWordsCapital.Text = "Index short words in capitals";
      this.cbIndexWordsCapital.Checked = PermIndexManager.IndexWordsCapital;
      this.cbIndexWordsCapital.SetBounds(12, 12, 260, 20);

      // AddNumber adds both the label and the number box for each row. The rows sit 28 pixels
      // apart, at tops 40, 68 and 96.
      this.nudWordsLeft = AddNumber("Words left of the keyword:", 40, PermIndexManager.WordsLeft);
      this.nudWordsRight = AddNumber("Words right of the keyword:", 68, PermIndexManager.WordsRight);
      // The number boxes keep the default NumericUpDown range of 0 to 100. A stored value outside
      // that range makes the Value assignment in AddNumber throw.
      this.nudLengthNotToIndex = AddNumber("Longest word not indexed:", 96, PermIndexManager.LengthNotToIndex);

      Label lblExceptions = new Label();
      lblExceptions.Text = "Words not to index (file):";
      lblExceptions.SetBounds(12, 127, 260, 16);
      this.tbExceptionsFile = new TextBox();
      this.tbExceptionsFile.Text = PermIndexManager.ExceptionsFilePath;
      this.tbExceptionsFile.SetBounds(12, 146, 230, 20);
      this.btnBrowse = new Button();
      this.btnBrowse.Text = "...";
      this.btnBrowse.SetBounds(248, 145, 30, 22);
      this.btnBrowse.Click += new EventHandler(btnBrowse_Click);

      this.btnOK = new Button();
      this.btnOK.Text = "OK";
      this.btnOK.SetBounds(122, 180, 75, 23);
      this.btnOK.Click += new EventHandler(btnOK_Click);
      this.btnCancel = new Button();
      this.btnCancel.Text = "Cancel";
      this.btnCancel.SetBounds(203, 180, 75, 23);
      this.btnCancel.Click += new EventHandler(btnCancel_Click);

      // The number boxes and their labels were already added by AddNumber, so only the remaining
      // controls are listed here.
      this.Controls.AddRange(new Control[] { this.cbIndexWordsCapital, lblExceptions, this.tbExceptionsFile,
        this.btnBrowse, this.btnOK, this.btnCancel });
      // Enter presses OK and Esc presses Cancel.
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(290, 215);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "Index options";
    }

    private NumericUpDown AddNumber(string text, int top, int value)
    {
      Label label = new Label();
      label.Text = text;
      // The label sits 2 pixels below the box's top so that its text lines up with the number.
      label.SetBounds(12, top + 2, 190, 16);
      NumericUpDown number = new NumericUpDown();
      number.SetBounds(208, top, 70, 20);
      number.Value = value;
      this.Controls.Add(label);
      this.Controls.Add(number);
      return number;
    }

    /// <summary>
    /// Browsing only fills the text box; nothing reaches PermIndexManager until OK is pressed.
    /// </summary>
    private void btnBrowse_Click(object sender, EventArgs e)
    {
      OpenFileDialog fileDialog = new OpenFileDialog();
      fileDialog.Title = "Words not to index";
      if (fileDialog.ShowDialog() == DialogResult.OK)
        this.tbExceptionsFile.Text = fileDialog.FileName;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      PermIndexManager.IndexWordsCapital = this.cbIndexWordsCapital.Checked;
      // NumericUpDown.Value is a decimal, so it is cast to the int that the settings hold.
      PermIndexManager.WordsLeft = (int)this.nudWordsLeft.Value;
      PermIndexManager.WordsRight = (int)this.nudWordsRight.Value;
      PermIndexManager.LengthNotToIndex = (int)this.nudLengthNotToIndex.Value;
      // An empty box means no exceptions file.
      PermIndexManager.ExceptionsFilePath = this.tbExceptionsFile.Text.Length > 0 ? this.tbExceptionsFile.Text : null;
      // The result tells a ShowDialog caller whether new settings were accepted.
      this.DialogResult = DialogResult.OK;
      Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Nothing is written back, so the settings stay as they were before the dialog opened.
      this.DialogResult = DialogResult.Cancel;
      Close();
    }
  }
}
