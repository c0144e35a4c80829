/*
 * Runs one lecture at a time. OpenLecture loads the file, hands it to the lecture and slide
 * windows, rebuilds the bookmarks menu, sizes the track bar and then calls Navigate(0). The track
 * bar, the bookmark items and the lecture window's Navigate event all end in ShowSlideAt.
 * ShowSlideAt does nothing until a lecture has been loaded, so these controls are harmless before
 * one is open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Evsafen.GUI
{
  /// <summary>
  /// The player's main window: opens and saves lectures, moves through them and shows the lecture
  /// and slide windows.
  /// </summary>
  public class MainForm : SkinnedForm
  {
    private MenuStrip menu;
    private ToolStripMenuItem menuFile;
    private ToolStripMenuItem menuBookMarks;
    private SkinnedTrackBar trackPosition;
    private SkinnedButton btnLectureInfo;
    private SkinnedButton btnSlideInfo;

    private LectureInfo lectureInfo;
    private SlideInfo slideInfo;
    private Lecture lecture;

    public MainForm(string lecturePath)
    {
      InitializeComponent();

      this.lectureInfo = new LectureInfo();
      // Requests from the lecture window go through Navigate, so they move the track bar as well
      // as the slide.
      this.lectureInfo.Navigate += new NavigateHandler(Navigate);
      this.slideInfo = new SlideInfo();

      // The skin is optional: without a "Skin" folder beside the executable no skin is loaded.
      string skinFolder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Skin");
      if (Directory.Exists(skinFolder))
        LoadSkin(new Skin(skinFolder));

      // Opening comes last because OpenLecture fills lectureInfo and slideInfo, so both must
      // already exist.
      if (lecturePath != null)
        OpenLecture(lecturePath);
    }

    private void InitializeComponent()
    {
      this.menu = new MenuStrip();
      this.menuFile = new ToolStripMenuItem("&File");
      this.menuFile.DropDownItems.Add("&Open...", null, new EventHandler(menuOpen_Click));
      this.menuFile.DropDownItems.Add("Save &as...", null, new EventHandler(menuSaveAs_Click));
      this.menuFile.DropDownItems.Add("E&xit", null, new EventHandler(menuExit_Click));
      this.menuBookMarks = new ToolStripMenuItem("&Bookmarks");
      this.menu.Items.AddRange(new ToolStripItem[] { this.menuFile, this.menuBookMarks });

      this.trackPosition = new SkinnedTrackBar();
      this.trackPosition.Name = "trackPosition";
      this.trackPosition.SetBounds(12, 36, 396, 24);
      this.trackPosition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.trackPosition.ValueChanged += new EventHandler(trackPosition_ValueChanged);

      this.btnLectureInfo = new SkinnedButton();
      this.btnLectureInfo.Name = "btnLectureInfo";
      this.btnLectureInfo.Text = "Lecture info";
      this.btnLectureInfo.SetBounds(12, 70, 100, 26);
      this.btnLectureInfo.Click += new EventHandler(btnLectureInfo_Click);

      this.btnSlideInfo = new SkinnedButton();
      this.btnSlideInfo.Name = "btnSlideInfo";
      this.btnSlideInfo.Text = "Slide info";
      this.btnSlideInfo.SetBounds(118, 70, 100, 26);
      this.btnSlideInfo.Click += new EventHandler(btnSlideInfo_Click);

      this.Controls.Add(this.trackPosition);
      this.Controls.Add(this.btnLectureInfo);
      this.Controls.Add(this.btnSlideInfo);
      this.Controls.Add(this.menu);
      this.MainMenuStrip = this.menu;
      this.ClientSize = new System.Drawing.Size(420, 108);
      this.Name = "MainForm";
      this.Text = "Evsafen";
    }

    /// <summary>
    /// Opens the lecture, fills the windows and the bookmarks, and goes to its start. The lecture
    /// must lie under a "Published" folder, where the user's notes are kept.
    /// </summary>
    public void OpenLecture(string path)
    {
      this.lecture = FileManager.OpenLectureFromFile(path);
      this.lectureInfo.Lecture = this.lecture;
      this.slideInfo.sendFilePath(path);
      this.Text = "Evsafen - " + this.lecture.title;

      // The items of a lecture opened earlier are removed first, so the menu lists only this
      // lecture's bookmarks.
      this.menuBookMarks.DropDownItems.Clear();
      foreach (BookMark bookMark in this.lecture.bookMarks)
      {
        BookMarkMenuItem item = new BookMarkMenuItem(bookMark);
        item.Click += new EventHandler(bookMark_Click);
        this.menuBookMarks.DropDownItems.Add(item);
      }

      // The track runs from the first slide's start to the last one's.
      int end = 1;
      foreach (TimeFrame frame in this.lecture.timeLine.TimeFrames)
        end = Math.Max(end, (int)Math.Ceiling(frame.startTime));
      // For example, frames starting at 0, 42.5 and 118.2 give a Maximum of 119. A lecture with no
      // frames, or with only a frame at 0, keeps a Maximum of 1.
      this.trackPosition.Maximum = end;

      // Shows the slide at time zero and puts the track back at its start.
      Navigate(0);
    }

    /// <summary>
    /// Shows the slide at the time and moves the track bar there.
    /// </summary>
    public void Navigate(double time)
    {
      ShowSlideAt(time);
      // The time is truncated and clamped to the track's range. With Maximum 119, a time of 130.7
      // gives 119 and a time of -3 gives 0.
      this.trackPosition.Value = Math.Min(this.trackPosition.Maximum, Math.Max(0, (int)time));
    }

    private void ShowSlideAt(double time)
    {
      if (this.lecture == null)
        return;
      // When the timeline returns null for the time, the slide window keeps the slide it already
      // shows.
      TimeFrame frame = this.lecture.timeLine[time];
      if (frame != null)
        this.slideInfo.Slide = frame.slide;
    }

    private void trackPosition_ValueChanged(object sender, EventArgs e)
    {
      // Only the slide follows; setting Value here would end the drag.
      ShowSlideAt(this.trackPosition.Value);
    }

    private void bookMark_Click(object sender, EventArgs e)
    {
      Navigate(((BookMarkMenuItem)sender).BookMark.time);
    }

    private void btnLectureInfo_Click(object sender, EventArgs e)
    {
      this.lectureInfo.Show();
    }

    private void btnSlideInfo_Click(object sender, EventArgs e)
    {
      this.slideInfo.Show();
    }

    private void menuOpen_Click(object sender, EventArgs e)
    {
      OpenFileDialog fileDialog = new OpenFileDialog();
      fileDialog.Title = "Open lecture";
      fileDialog.Filter = "Lecture files|*.xml";
      if (fileDialog.ShowDialog() == DialogResult.OK)
        OpenLecture(fileDialog.FileName);
    }

    private void menuSaveAs_Click(object sender, EventArgs e)
    {
      // There is nothing to save before a lecture has been opened.
      if (this.lecture == null)
        return;
      SaveFileDialog fileDialog = new SaveFileDialog();
      fileDialog.Title = "Save lecture as";
      fileDialog.Filter = "Lecture files|*.xml";
      if (fileDialog.ShowDialog() == DialogResult.OK)
        FileManager.SaveLectureToFile(this.lecture, fileDialog.FileName);
    }

    private void menuExit_Click(object sender, EventArgs e)
    {
      Close();
    }
  }
}
