/*
 * Menu item whose caption is the bookmark's title, taken once at construction. The bookmark itself
 * is readable through BookMark.
 */
using System.Windows.Forms;

namespace Evsafen.GUI
{
  public class BookMarkMenuItem : ToolStripMenuItem
  {
    private BookMark bookMark;

    public BookMarkMenuItem(BookMark bookMark) : base(bookMark.title)
    {
      this.bookMark = bookMark;
    }

    public BookMark BookMark
    {
      get { return this.bookMark; }
    }
  }
}
