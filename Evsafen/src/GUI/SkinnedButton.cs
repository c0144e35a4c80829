using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
namespace Evsafen.GUI
{
    /// <summary>
    /// Anchorable skinned button.
    /// </summary>
    public class SkinnedButton : Control, ISkinnable
    {
        #region Static data
        /// <summary>
        /// Idle skin extension.
        /// </summary>
        public static string IdleSkin = "_Idle";
        /// <summary>
        /// Disabled skin extension.
        /// </summary>
        public static string DisabledSkin = "_Disabled";
        /// <summary>
        /// MouseOver skin extension.
        /// </summary>
        public static string MouseOverSkin = "_MouseOver";
        /// <summary>
        /// MouseDown skin extension.
        /// </summary>
        public static string MouseDownSkin = "_MouseDown";
        #endregion // Static data

        #region Private data
        /// <summary>
        /// Current button icon.
        /// </summary>
        protected Image curImage;
        /// <summary>
        /// Image displayed when button enabled.
        /// </summary>
        protected Image idleImage;
        /// <summary>
        /// Image displayed when button disabled.
        /// </summary>
        protected Image disabledImage;
        /// <summary>
        /// Image displayed when mouse is over the button.
        /// </summary>
        protected Image mouseOverImage;
        /// <summary>
        /// Image displayed upon mouse down event.
        /// </summary>
        protected Image mouseDownImage;
        private System.ComponentModel.IContainer components = null;
        #endregion // Private data

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SkinnedButton()
        {
            InitializeComponent();
            // Double buffering with a transparent back colour avoids flicker when the image is
            // redrawn on every state change.
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
        #endregion // Constructor

        #region Event handlers
        /// <summary>
        /// OnMouseEnter overriden event handler.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // While disabled the state image is not switched, so re-enabling keeps whatever image
            // was current before.
            if (Enabled)
            {
                curImage = mouseOverImage;
                Invalidate();
            }
        } // OnMouseEnter(...)

        /// <summary>
        /// OnMouseLeave overriden event handler.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Enabled)
            {
                curImage = idleImage;
                Invalidate();
            }
        } // OnMouseLeave(...)

        /// <summary>
        /// OnMouseDown overriden event handler.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Enabled)
            {
                curImage = mouseDownImage;
                Invalidate();
            }
        } // OnMouseDown(...)

        /// <summary>
        /// OnMouseUp overriden event handler.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (Enabled)
            {
                // Releasing returns to the hover image, not idle, because the pointer is still
                // over the button; OnMouseLeave restores idle.
                curImage = mouseOverImage;
                Invalidate();
            }
        } // OnMouseUp(...)

        /// <summary>
        /// OnPaint overriden event handler.
        /// </summary>
        /// <param name="pe">Event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Falls back to a stock button in the designer and before LoadSkin has set an image,
            // so an unskinned button still shows its text.
            if (DesignMode || curImage == null)
            {
                using (Font font = new Font("Arial", 9))
                    ButtonRenderer.DrawButton(pe.Graphics, DisplayRectangle, Text, font, false, System.Windows.Forms.VisualStyles.PushButtonState.Default);
                return;
            }

            // A disabled button always paints disabledImage whatever curImage holds, so mouse
            // events while disabled leave curImage untouched.
            if (Enabled)
                pe.Graphics.DrawImage(curImage, DisplayRectangle);
            else
                pe.Graphics.DrawImage(disabledImage, DisplayRectangle);
        } // OnPaint(...)
        #endregion // Event handlers

        #region ISkinnable members
        /// <summary>
        /// Loads images from the given skin.
        /// </summary>
        /// <param name="skin">Skin to be used.</param>
        public void LoadSkin(Skin skin)
        {
            // Images are looked up by the control's Name plus a suffix, e.g. Name "btnPlay" reads
            // "btnPlay_Idle"; renaming the control changes which skin images load.
            idleImage = skin[Name + IdleSkin];
            disabledImage = skin[Name + DisabledSkin];
            mouseDownImage = skin[Name + MouseDownSkin];
            mouseOverImage = skin[Name + MouseOverSkin];
            // Starts in idle state; a skin lacking an entry leaves that image as the skin returns
            // it, and a null curImage makes OnPaint draw the stock button.
            curImage = idleImage;
            Invalidate();
        }
        #endregion // ISkinnable members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    } // class SkinnedButton
} // namespace Evsafen.GUI
