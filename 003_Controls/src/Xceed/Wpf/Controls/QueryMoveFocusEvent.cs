/*
 * Declares the handler signature for query-move-focus events: the sender and its event arguments.
 */
namespace Xceed.Wpf.Controls
{
  public delegate void QueryMoveFocusEventHandler( object sender, QueryMoveFocusEventArgs e );
}
