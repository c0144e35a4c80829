using System.Drawing;
using System.IO;

namespace Evsafen
{
  /// <summary>
  /// Set of images for skinned controls, read from one folder: skin["name"] is "name.png" there.
  /// </summary>
  public class Skin
  {
    private string folder;

    public Skin(string folder)
    {
      this.folder = folder;
    }

    /// <summary>
    /// Null where the folder holds no image of that name.
    /// </summary>
    public Image this[string name]
    {
      get
      {
        string path = Path.Combine(folder, name + ".png");
        if (!File.Exists(path))
          return null;
        return Image.FromFile(path);
      }
    }
  }
}
