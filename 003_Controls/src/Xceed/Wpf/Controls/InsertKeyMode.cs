/*
 * Lists the three modes the insert key can put a control in.
 */
namespace Xceed.Wpf.Controls
{
  public enum InsertKeyMode
  {
    Default,
    Insert,
    Overwrite,
  }
}
