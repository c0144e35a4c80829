/*
 * Two placements for a tab, docked or floating; Dock, being first, is the default value.
 */
using System.Windows.Forms;

namespace PullApartTabDemo
{ 
  public enum TabMode
  {
    Dock,
    Float
  }
}
