using System;
using System.Windows.Forms;

namespace RalnoTor
{
    /// <summary>Provides functionality for converting System.Drawing.Bitmap and System.Drawing.Icon objects
    /// into OLE pictures (stdole.IPictureDisp), as needed for Office command bar button images.
    /// 
    /// This class never needs to be instantiated, as you can simply call the various methods like
    /// so: ResourceUtils.ConvertIconToPicture(myicon).
    /// </summary>
    /// <seealso cref="System.Windows.Forms.AxHost"/>
    public sealed class ResourceUtils : AxHost
    {

        /// <summary>
        /// Deriving from AxHost exposes its protected static GetIPictureDispFromPicture. The
        /// instance constructor only satisfies the base class.
        /// </summary>
        public ResourceUtils() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B32") { }


        /// <summary>Static method ConvertBitmapToPicture - converts a Drawing.Bitmap to an OLE picture.
        /// </summary>
        /// <param name="bm">A System.Drawing.Bitmap object, containing the image that you
        /// want to convert to an Ole image.</param>
        public static stdole.IPictureDisp ConvertBitmapToPicture(System.Drawing.Bitmap bm)
        {
            stdole.IPictureDisp pic = null;
            try
            {
                // On failure the error is shown and null is returned, so callers get null rather
                // than an exception.
                pic = (stdole.IPictureDisp)System.Windows.Forms.AxHost.GetIPictureDispFromPicture(bm);
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
            return pic;
        }  // end method ConvertBitmapToPicture  


        /// <summary>Static method ConvertIconToPicture - converts a Drawing.Icon to an OLE picture.
        /// </summary>
        /// <param name="icon">A System.Drawing.Icon object, containing the icon that you
        /// want to convert to an Ole image.</param>
        public static stdole.IPictureDisp ConvertIconToPicture(System.Drawing.Icon icon)
        {
            stdole.IPictureDisp pic = null;
            try
            {
                // The icon is converted through a bitmap because the converter takes an Image.
                pic = (stdole.IPictureDisp)System.Windows.Forms.AxHost.GetIPictureDispFromPicture(icon.ToBitmap());
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
            return pic;
        }  // end method ConvertIconToPicture  
    } // end class ResourceUtils 

} // end namespace RalnoTor 
