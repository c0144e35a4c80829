/*
 * Draws a horizontal slider from skin images and lets the mouse drag a knob across a
 * Minimum..Maximum range. LoadSkin must run before skinned painting: it picks images by the
 * control's Name plus a suffix and sizes the knob from the idle knob image, and until then OnPaint
 * falls back to the system track renderer. The mouse handlers move sliderRect, derive value from
 * its X and raise SliderSelected, ValueChanged and SliderReleased. Setting Value works the other
 * way, placing the knob from the value without raising ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evsafen.GUI
{
    public class SkinnedTrackBar : Control, ISkinnable
    {
        private System.ComponentModel.IContainer components = null;

        protected Image curImage;
        protected Image curSliderImage;

        protected Image idleImage;
        protected Image mouseOverImage;
        protected Image disabledImage; 
        protected Image idleSliderImage;
        protected Image mouseOverSliderImage;
        protected Image mouseDownSliderImage;
        protected Image disabledSliderImage;

        /// <summary>
        /// These suffixes are appended to the control's Name to form skin keys, so a control named
        /// Seek looks up Seek_Idle, Seek_Idle_Slider and so on.
        /// </summary>
        static public string IdleImage = "_Idle";
        static public string MouseOverImage = "_MouseOver";
        static public string DisabledImage = "_Disabled";
        static public string IdleSliderImage = "_Idle_Slider";
        static public string MouseOverSliderImage = "_MouseOver_Slider";
        static public string MouseDownSliderImage = "_MouseDown_Slider";
        static public string DisabledSliderImage = "_Disabled_Slider";

        /// <summary>
        /// Knob bounds in client coordinates; X stays between 0 and Width-1 minus the knob width,
        /// and Y is kept at 0.
        /// </summary>
        private Rectangle sliderRect;
        private bool sliderSelected;
        /// <summary>
        /// The offset from the mouse point to the knob corner is held during a drag so the knob
        /// keeps its grab point instead of jumping under the cursor.
        /// </summary>
        private Point selectionOffset;

        private int minimum;
        private int maximum;
        private int value;
        
        public event EventHandler SliderSelected; public event EventHandler SliderReleased; public event EventHandler ValueChanged;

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
            components = new System.ComponentModel.Container();
        }

        public SkinnedTrackBar()
        {
            InitializeComponent();

            // Double buffering avoids flicker from the repeated Invalidate calls during a drag,
            // and the transparent back color lets the parent show around the skin images.
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            minimum = 0;
            maximum = 100;
            value = 0;
        }

        [Category("Behavior"), Browsable(true)]
        public int Minimum
        {
            get { return minimum; }
            set 
            {
                // Each bound is checked only against the other, so moving from 0..100 to 200..300
                // needs Maximum set first; neither setter clamps value or moves the knob.
                if (value > maximum)
                    throw new Exception("Minimum can't be greater than Maximum");
                minimum = value;
            }
        }

        [Category("Behavior"), Browsable(true)]
        public int Maximum
        {
            get { return maximum; }
            set 
            {
                if (value < minimum)
                    throw new Exception("Maximum can't be less than Minimum");
                maximum = value; 
            }
        }

        [Category("Behavior"), Browsable(true)]
        public int Value
        {
            get { return value; }
            set 
            {
                // Values outside the range throw instead of being clamped.
                if (value > maximum || value < minimum)
                    throw new Exception("Value out of bounds");
                this.value = value;
                // The ratio is kept in thousandths so integer math keeps precision. Example: range
                // 0..100, value 25 gives ratio 250; with Width 201 and a 20-wide knob, X = 250 *
                // 180 / 1000 = 45.
                // An empty range (Minimum equal to Maximum) keeps the knob at the left end.
                int sliderRatio = maximum == minimum ? 0 : 1000 * (value - minimum) / (maximum - minimum);
                sliderRect.X = sliderRatio * (Width-1 - sliderRect.Width) / 1000;
                // A programmatic set ends any drag in progress, so later mouse moves stop moving
                // the knob until the next press.
                if (sliderSelected)
                {
                    sliderSelected = false;
                    curSliderImage = idleSliderImage;
                }
                Invalidate(); 
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (Enabled)
            {
                curImage = mouseOverImage;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (Enabled)
            {
                curImage = idleImage;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (Enabled)
            {
                sliderSelected = true;
                // Every press enters drag mode and shows the pressed knob image, whether or not it
                // hits the knob.
                curSliderImage = mouseDownSliderImage;

                if (sliderRect.Contains(e.X, e.Y))
                {
                    // A press on the knob keeps the grab point and leaves value unchanged, so only
                    // SliderSelected is raised.
                    selectionOffset.X = sliderRect.X - e.X;
                    selectionOffset.Y = sliderRect.Y - e.Y;
                    Invalidate();

                    if (SliderSelected != null)
                        SliderSelected(this, null);
                }
                else
                {
                    sliderSelected = true;
                    // A press off the knob centres it under the cursor and then clamps it; with a
                    // 20-wide knob, a click at X 100 puts the knob at X 90.
                    selectionOffset.X = -sliderRect.Width / 2;
                    selectionOffset.Y = -e.Y;
                    sliderRect.Y = 0;
                    sliderRect.X = e.X + selectionOffset.X;
                    if (sliderRect.X < 0)
                        sliderRect.X = 0;
                    if (sliderRect.X > Width-1 - sliderRect.Width)
                        sliderRect.X = Width-1 - sliderRect.Width;
                    // This inverts the Value mapping through thousandths, truncating on division.
                    // Example: Width 201, knob 20, X 90 gives ratio 1000 * 90 / 180 = 500, and
                    // with range 0..100 value becomes 50.
                    int sliderRatio = 1000 * sliderRect.X / (Width - 1 - sliderRect.Width);
                    // Writing the field directly skips the Value setter, which would end the drag.
                    value = sliderRatio * (maximum - minimum) / 1000 + minimum;

                    Invalidate();

                    if (SliderSelected != null)
                        SliderSelected(this, null);
                    if (ValueChanged != null)
                        ValueChanged(this, null);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (Enabled)
            {
                if (sliderSelected)
                {
                    sliderSelected = false;

                    // On release, the knob image depends on whether the pointer is still over the
                    // knob.
                    if (sliderRect.Contains(e.X, e.Y))
                    {
                        curSliderImage = mouseOverSliderImage;
                    }
                    else
                    {
                        curSliderImage = idleSliderImage;
                    }

                    Invalidate();

                    if (SliderReleased != null)
                        SliderReleased(this, null);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (Enabled)
            {
                if (sliderSelected)
                {
                    sliderRect.Y = 0;
                    // Dragging keeps the grab offset from OnMouseDown and uses the same clamp and
                    // mapping to derive value.
                    sliderRect.X = e.X + selectionOffset.X;
                    if (sliderRect.X < 0)
                        sliderRect.X = 0;
                    if (sliderRect.X > Width-1 - sliderRect.Width)
                        sliderRect.X = Width-1 - sliderRect.Width;

                    int sliderRatio = 1000 * sliderRect.X / (Width-1 - sliderRect.Width);
                    value = sliderRatio * (maximum - minimum) / 1000 + minimum;

                    Invalidate();

                    // This is raised on every move during a drag, even when the truncated value
                    // has not changed.
                    if (ValueChanged != null)
                        ValueChanged(this, null);
                }
                else
                {
                    // Without a drag, moving only switches the knob between its hover and idle
                    // images.
                    if (sliderRect.Contains(e.X, e.Y))
                    {
                        curSliderImage = mouseOverSliderImage;
                    }
                    else
                    {
                        curSliderImage = idleSliderImage;
                    }

                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Before LoadSkin, curImage is null, so only the system track is drawn and no knob
            // appears.
            if (DesignMode || curImage == null)
            {
                TrackBarRenderer.DrawHorizontalTrack(pe.Graphics, DisplayRectangle);
            }
            else
            {
                if (Enabled)
                {
                    pe.Graphics.DrawImage(curImage, DisplayRectangle);
                    pe.Graphics.DrawImage(curSliderImage, sliderRect);
                }
                else
                {
                    // When disabled, the disabled images are drawn whatever curImage holds, and
                    // the mouse handlers ignore input.
                    pe.Graphics.DrawImage(disabledImage, DisplayRectangle);
                    pe.Graphics.DrawImage(disabledSliderImage, sliderRect);
                }
            }
            
            base.OnPaint(pe);
        }

        #region ISkinnable Members

        public void LoadSkin(Skin skin)
        {
            // Name must be set before this call, since it forms the key for each skin lookup.
            idleImage = skin[Name + IdleImage];
            mouseOverImage = skin[Name + MouseOverImage];
            disabledImage = skin[Name + DisabledImage]; 
            idleSliderImage = skin[Name + IdleSliderImage]; 
            mouseOverSliderImage = skin[Name + MouseOverSliderImage]; 
            mouseDownSliderImage = skin[Name + MouseDownSliderImage];
            disabledSliderImage = skin[Name + DisabledSliderImage];

            curImage = idleImage;
            curSliderImage = idleSliderImage;

            // The knob returns to the left end without resetting value, and its size comes from
            // the idle knob image, so every knob image is drawn at that size.
            sliderRect.X = 0;
            sliderRect.Y = 0;
            sliderRect.Size = idleSliderImage.Size;
        }

        #endregion
    }
}
