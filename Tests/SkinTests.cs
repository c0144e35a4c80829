/*
 * Tests the skinned controls and SkinHelper. Skins are built from solid-colour PNG files in a new
 * folder, and pixels read back from controls drawn off screen show which image each state painted.
 * SkinHelper is checked for building a region from a mask, clamping alpha to fully opaque or
 * transparent, and blending a translucent control over its parent.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Evsafen;
using Evsafen.GUI;
using Xunit;

namespace Tests
{
    public class SkinTests
    {
        /// <summary>
        /// Arguments come in triples of name, Size and Color, and each triple becomes name.png of
        /// that size filled with the colour; a length that isn't a multiple of three throws
        /// IndexOutOfRangeException.
        /// </summary>
        static Skin MakeSkin(params object[] imagesAndColors)
        {
            string folder = Sample.NewFolder();
            for (int i = 0; i < imagesAndColors.Length; i += 3)
            {
                using (Bitmap bitmap = new Bitmap((int)((Size)imagesAndColors[i + 1]).Width, ((Size)imagesAndColors[i + 1]).Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                        g.Clear((Color)imagesAndColors[i + 2]);
                    bitmap.Save(Path.Combine(folder, (string)imagesAndColors[i] + ".png"), ImageFormat.Png);
                }
            }
            return new Skin(folder);
        }

        /// <summary>
        /// DrawToBitmap renders the control into an off-screen bitmap, so no visible window is
        /// needed.
        /// </summary>
        static Color PixelAt(Control control, int x, int y)
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                return bitmap.GetPixel(x, y);
            }
        }

        [Fact]
        public void FormPassesItsSkinToTheButtonWhichPaintsEachState()
        {
            Size size = new Size(20, 10);
            // Image names are the control's Name followed by its state, e.g. "btn" plus "_Idle".
            Skin skin = MakeSkin("btn_Idle", size, Color.Red, "btn_MouseOver", size, Color.Lime,
                "btn_MouseDown", size, Color.Blue, "btn_Disabled", size, Color.Gray);
            SkinnedForm form = new SkinnedForm();
            SkinnedButton button = new SkinnedButton();
            button.Name = "btn";
            button.Size = size;
            form.Controls.Add(button);
            // The skin has no "form" image, and its indexer gives null for a missing name.
            Assert.Null(skin["form"]);

            // Loading the skin on the form also skins the child button, matched by its Name "btn".
            form.LoadSkin(skin);

            Assert.Equal(Color.Red.ToArgb(), PixelAt(button, 5, 5).ToArgb());
            // OnMouseEnter and OnMouseDown are protected, reached through Call's walk up the base
            // types.
            Private.Call(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Lime.ToArgb(), PixelAt(button, 5, 5).ToArgb());
            Private.Call(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(Color.Blue.ToArgb(), PixelAt(button, 5, 5).ToArgb());
            // Disabling the button alone makes it draw the Disabled image.
            button.Enabled = false;
            Assert.Equal(Color.Gray.ToArgb(), PixelAt(button, 5, 5).ToArgb());
        }

        [Fact]
        public void TrackBarPutsTheKnobWhereTheValueIsAndAPressMovesIt()
        {
            // The track is 201 px wide and the knob 20 px.
            Size track = new Size(201, 10), knob = new Size(20, 10);
            Skin skin = MakeSkin("bar_Idle", track, Color.White, "bar_MouseOver", track, Color.White, "bar_Disabled", track, Color.Gray,
                "bar_Idle_Slider", knob, Color.Blue, "bar_MouseOver_Slider", knob, Color.Blue,
                "bar_MouseDown_Slider", knob, Color.Navy, "bar_Disabled_Slider", knob, Color.Gray);
            SkinnedTrackBar bar = new SkinnedTrackBar();
            bar.Name = "bar";
            bar.Size = track;
            bar.LoadSkin(skin);

            bar.Value = 25;
            // At 25 the knob covers x = 50 but not x = 70, where the white track shows.
            Assert.Equal(Color.Blue.ToArgb(), PixelAt(bar, 50, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), PixelAt(bar, 70, 5).ToArgb());

            int changes = 0;
            bar.ValueChanged += delegate { changes++; };
            Private.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 190, 5, 0));
            // A press at x = 190, near the right end, moves the value to 100 and raises
            // ValueChanged once.
            Assert.Equal(100, bar.Value);
            Assert.Equal(1, changes);
            // 101 is past the maximum; Assert.Throws<Exception> passes only for a thrown
            // System.Exception itself, not a subclass.
            Assert.Throws<Exception>(() => bar.Value = 101);
        }

        [Fact]
        public void HelperBuildsRegionsClampsAlphaAndBlends()
        {
            Bitmap mask = new Bitmap(4, 2, PixelFormat.Format24bppRgb);
            mask.SetPixel(1, 0, Color.FromArgb(0, 0, 255));
            mask.SetPixel(3, 1, Color.FromArgb(0, 0, 9));
            Region region = SkinHelper.CreateRegion(mask);
            // Non-black pixels here, even a dim blue of 9, belong to the region, and black ones
            // don't.
            Assert.True(region.IsVisible(1, 0));
            Assert.True(region.IsVisible(3, 1));
            Assert.False(region.IsVisible(0, 0));

            Bitmap translucent = new Bitmap(2, 1, PixelFormat.Format32bppArgb);
            translucent.SetPixel(0, 0, Color.FromArgb(151, 10, 20, 30));
            translucent.SetPixel(1, 0, Color.FromArgb(150, 10, 20, 30));
            Bitmap clamped = (Bitmap)SkinHelper.ClampAlpha(translucent);
            Assert.Equal(255, clamped.GetPixel(0, 0).A);
            // Alpha 151 becomes 255 and 150 becomes 0, so 150 and below count as transparent.
            Assert.Equal(0, clamped.GetPixel(1, 0).A);

            Bitmap control = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
            control.SetPixel(0, 0, Color.FromArgb(128, 255, 255, 255));
            Bitmap parent = new Bitmap(3, 3);
            parent.SetPixel(2, 1, Color.FromArgb(255, 0, 0, 100));
            Color blended = SkinHelper.AlphaBlendControl(control, parent, new Point(2, 1)).GetPixel(0, 0);
            // White at alpha 128 over the parent's pixel (0, 0, 100) at offset (2, 1): red and
            // green are 255 × 128/255 = 128, and blue is 128 + 100 × 127/255 ≈ 177.
            Assert.Equal(Color.FromArgb(128, 128, 177).ToArgb(), blended.ToArgb());
        }
    }
}
