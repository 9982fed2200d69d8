using System.Windows;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// Asks the elements above an AutoSelectTextBox whether focus may move on from it; a handler
  /// clears CanMoveFocus to keep the focus where it is.
  /// </summary>
  public class QueryMoveFocusEventArgs : RoutedEventArgs
  {
    internal QueryMoveFocusEventArgs( RoutedEvent routedEvent, bool reachedMaxLength )
      : base( routedEvent )
    {
      this.ReachedMaxLength = reachedMaxLength;
      this.CanMoveFocus = true;
    }

    public bool ReachedMaxLength { get; private set; }

    public bool CanMoveFocus { get; set; }
  }
}
