/*
 * Callback signature for moving to a time given as a double.
 */
namespace Evsafen.GUI
{
  public delegate void NavigateHandler(double time);
}
