using System.Windows.Forms;

namespace PullApartTabDemo
{
  /// <summary>
  /// Tab page that remembers whether it is docked in its tab control or floating.
  /// </summary>
  public class PullApartTabPage : TabPage
  {
    private TabMode tabMode = TabMode.Dock;

    public TabMode TabMode
    {
      get { return this.tabMode; }
      set { this.tabMode = value; }
    }
  }
}
