using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// A text box that selects its whole text when it gets the focus, and that moves the focus on to
  /// the next element once its text reaches MaxLength, unless a QueryMoveFocus handler refuses.
  /// </summary>
  public class AutoSelectTextBox : TextBox
  {
    public static readonly RoutedEvent QueryMoveFocusEvent = EventManager.RegisterRoutedEvent( "QueryMoveFocus",
      RoutingStrategy.Bubble, typeof( QueryMoveFocusEventHandler ), typeof( AutoSelectTextBox ) );

    public static readonly DependencyProperty AutoSelectBehaviorProperty = DependencyProperty.Register( "AutoSelectBehavior", typeof( AutoSelectBehavior ),
      typeof( AutoSelectTextBox ), new UIPropertyMetadata( AutoSelectBehavior.OnFocus ) );

    public AutoSelectBehavior AutoSelectBehavior
    {
      get
      {
        return (AutoSelectBehavior)GetValue( AutoSelectBehaviorProperty );
      }
      set
      {
        SetValue( AutoSelectBehaviorProperty, value );
      }
    }

    protected override void OnGotKeyboardFocus( KeyboardFocusChangedEventArgs e )
    {
      base.OnGotKeyboardFocus( e );

      if( this.AutoSelectBehavior == AutoSelectBehavior.OnFocus )
        this.SelectAll();
    }

    protected override void OnTextChanged( TextChangedEventArgs e )
    {
      base.OnTextChanged( e );

      if( !this.IsKeyboardFocusWithin || this.MaxLength <= 0 || this.Text.Length < this.MaxLength || this.CaretIndex < this.MaxLength )
        return;

      var query = new QueryMoveFocusEventArgs( QueryMoveFocusEvent, true );
      this.RaiseEvent( query );

      if( query.CanMoveFocus )
        this.MoveFocus( new TraversalRequest( FocusNavigationDirection.Next ) );
    }
  }
}
