/*
 * Static image helpers for skins. They build a window Region from a mask bitmap, force alpha to
 * either fully opaque or fully transparent, and flatten a semi-transparent control image onto its
 * parent's background.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Evsafen.GUI
{
  public class SkinHelper
  {
    public static Region CreateRegion(Bitmap bm)
    {
      Region region = new Region();
      region.MakeEmpty();

      // Reads three bytes per pixel from the start of the locked data and tests only the first
      // byte of each group; pixel (j=2, i=1) in a 4-pixel-wide image is byte 3*(4*1+2)=18.
      int size = bm.Width * bm.Height * 3;
      byte[] bits = new byte[size];
      BitmapData data = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bm.PixelFormat);
      System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bits, 0, size);
      bm.UnlockBits(data);

      for (int i = 0; i < bm.Height; i++)
      {
        for (int j = 0; j < bm.Width; j++)
        {
          if (bits[3 * (bm.Width * i + j)] > 0)
            region.Union(new Rectangle(j, i, 1, 1));
        }
      }

      return region;
    }

    public static Image ClampAlpha(Image image)
    {
      Bitmap bmp = new Bitmap(image);

      for (int i = 0; i < bmp.Height; i++)
      {
        for (int j = 0; j < bmp.Width; j++)
        {
          Color color = bmp.GetPixel(j, i);
          // Thresholds at 150: alpha 150 becomes 0 and alpha 151 becomes 255, with colour channels
          // kept. The work is done on a copy, so the input image is unchanged.
          if (color.A > 150)
            bmp.SetPixel(j, i, Color.FromArgb(255, color.R, color.G, color.B));
          else
            bmp.SetPixel(j, i, Color.FromArgb(0, color.R, color.G, color.B));
        }
      }

      return bmp;
    }

    public static Bitmap AlphaBlendControl(Image controlImage, Image parentImage, Point location)
    {
      Bitmap controlBmp = new Bitmap(controlImage);
      Bitmap parentBmp = new Bitmap(parentImage);

      int rows = controlBmp.Height;
      int columns = controlBmp.Width;

      Color controlPixel, parentPixel;

      Bitmap composedBmp = new Bitmap(controlBmp.Width, controlBmp.Height, PixelFormat.Format24bppRgb);

      for (int i = 0; i < rows; i++)
      {
        for (int j = 0; j < columns; j++)
        {
          controlPixel = controlBmp.GetPixel(j, i);
          // The parent is sampled at the control's offset, so the control must lie wholly inside
          // the parent image or GetPixel throws.
          parentPixel = parentBmp.GetPixel(j + location.X, i + location.Y);

          // Each channel is (A*control + (255-A)*parent)/255; with A=128, control 255 and parent 0
          // the result is 128. The 24bpp result carries no alpha.
          composedBmp.SetPixel(j, i, Color.FromArgb((controlPixel.A * controlPixel.R + (255 - controlPixel.A) * parentPixel.R) / 255, 
            (controlPixel.A * controlPixel.G + (255 - controlPixel.A) * parentPixel.G) / 255, (controlPixel.A * controlPixel.B + 
            (255 - controlPixel.A) * parentPixel.B) / 255));
        }
      }

      controlBmp.Dispose();
      parentBmp.Dispose();
      return composedBmp;
    }
  }
}
