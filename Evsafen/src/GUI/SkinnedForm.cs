/*
 * A form that, once a skin is loaded, paints the skin's image stretched over its display area
 * instead of the default background. LoadSkin picks the image keyed by the form's Name and passes
 * the skin on to every direct child control that implements ISkinnable.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Evsafen.GUI
{
  public class SkinnedForm : Form, ISkinnable
  {
    private Image skinnedBackground;

    public SkinnedForm()
      : base()
    {
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      this.BackColor = Color.Transparent;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      if (this.skinnedBackground != null)
      {
        e.Graphics.DrawImage(this.skinnedBackground, this.DisplayRectangle);
      }
      else
        base.OnPaint(e);
    }

    public void LoadSkin(Skin skin)
    {
      this.skinnedBackground = skin[Name];
      foreach (Control control in this.Controls)
      {
        ISkinnable child = control as ISkinnable;
        if (child != null)
          child.LoadSkin(skin);
      }
    }
  }
}
