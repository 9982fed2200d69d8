/*
 * Declares the date picker's routed commands as shared static command objects. A RoutedCommand
 * carries no logic of its own: executing it raises Executed from the command target up the element
 * tree. Only a CommandBinding for the same instance decides what happens and whether the command
 * can execute.
 */
using System.Windows.Input;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// The commands a DatePicker answers: change the selected date, or the month and year the
  /// calendar shows.
  /// </summary>
  public static class DatePickerCommands
  {
    /// <summary>
    /// Each command is one static instance, and bindings match by object identity. Markup and code
    /// must therefore reference these fields rather than create new commands with the same name.
    /// The name string only labels the command and equals its field name.
    /// </summary>
    public static readonly RoutedCommand ChangeSelectedDay = new RoutedCommand( "ChangeSelectedDay", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeSelectedMonth = new RoutedCommand( "ChangeSelectedMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeSelectedWeek = new RoutedCommand( "ChangeSelectedWeek", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeSelectedYear = new RoutedCommand( "ChangeSelectedYear", typeof( DatePickerCommands ) );
    /// <summary>
    /// These declarations attach no gestures or handlers. Until an element above the target
    /// registers a CommandBinding for a command, CanExecute returns false and controls using it
    /// stay disabled.
    /// </summary>
    public static readonly RoutedCommand SelectToday = new RoutedCommand( "SelectToday", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectNextDay = new RoutedCommand( "SelectNextDay", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectNextMonth = new RoutedCommand( "SelectNextMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectNextWeek = new RoutedCommand( "SelectNextWeek", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectNextYear = new RoutedCommand( "SelectNextYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousDay = new RoutedCommand( "SelectPreviousDay", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousMonth = new RoutedCommand( "SelectPreviousMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousWeek = new RoutedCommand( "SelectPreviousWeek", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand SelectPreviousYear = new RoutedCommand( "SelectPreviousYear", typeof( DatePickerCommands ) );
    /// <summary>
    /// The Display commands are separate instances from the Select commands, so a binding for one
    /// group never handles the other.
    /// </summary>
    public static readonly RoutedCommand ChangeDisplayedMonth = new RoutedCommand( "ChangeDisplayedMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand ChangeDisplayedYear = new RoutedCommand( "ChangeDisplayedYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayNextMonth = new RoutedCommand( "DisplayNextMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayNextYear = new RoutedCommand( "DisplayNextYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayPreviousMonth = new RoutedCommand( "DisplayPreviousMonth", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayPreviousYear = new RoutedCommand( "DisplayPreviousYear", typeof( DatePickerCommands ) );
    public static readonly RoutedCommand DisplayToday = new RoutedCommand( "DisplayToday", typeof( DatePickerCommands ) );
  }
}
