/*
 * Implemented by controls that take their appearance from a Skin.
 */
namespace Evsafen.GUI
{
  public interface ISkinnable
  {
    void LoadSkin(Skin skin);
  }
}
