/*
 * A WPF date picker control that keeps a nullable selected date apart from a displayed month and
 * year, and edits both through routed commands. Selection commands step the date by day, week,
 * month or year. They wrap between year 1 and year 9999 and shorten the day when the target month
 * is shorter. Display commands are enabled only while UseCalendarDisplay is true; they move the
 * displayed month and rebuild CalendarItems, a collection view of one CalendarItem per day. The
 * view's current item and SelectedDate feed each other, and m_inhibitSelectedItemChange stops
 * rebuilds from writing back. Focus is forwarded to the template part named
 * PART_DatePickerFocusRoot. When that part is a DateTimeTextBox, its three error flags are
 * mirrored into read-only properties through handlers added on Loaded or OnApplyTemplate and
 * removed on Unloaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;
using System.Configuration;
using System.ComponentModel;
using System.Windows.Threading;
using Calendar = System.Globalization.Calendar;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// Tells design tools that styles given to CalendarItemContainerStyle target ComboBoxItem
  /// containers.
  /// </summary>
  [StyleTypedProperty( Property = "CalendarItemContainerStyle", StyleTargetType = typeof( ComboBoxItem ) )]
  public class DatePicker : System.Windows.Controls.Control
  {
    /// <summary>
    /// Runs once per type, before any instance exists, so every DatePicker shares these metadata
    /// overrides.
    /// </summary>
    static DatePicker()
    {
      // Makes the theme style keyed by the DatePicker type the default look, so the template parts
      // searched for later come from that style unless it is replaced.
      DefaultStyleKeyProperty.OverrideMetadata( typeof( DatePicker ), new FrameworkPropertyMetadata( typeof( DatePicker ) ) );
      // Gives every instance the automation id "DatePicker" unless one is set explicitly.
      AutomationProperties.AutomationIdProperty.OverrideMetadata( typeof( DatePicker ), new UIPropertyMetadata( "DatePicker" ) );
    }

    #region Configuration members

    /// <summary>
    /// Defaults to ShortDate; none of these three configuration properties has a change callback,
    /// and nothing in this class reads them.
    /// </summary>
    public static readonly DependencyProperty DateTimeMaskModeProperty = DependencyProperty.Register( "DateTimeMaskMode", typeof( DateTimeMaskMode ),
    typeof( DatePicker ), new UIPropertyMetadata( DateTimeMaskMode.ShortDate ) );
    public static readonly DependencyProperty FormatProviderProperty = DependencyProperty.Register( "FormatProvider", typeof( IFormatProvider ),
      typeof( DatePicker ), new UIPropertyMetadata( null ) );
    public static readonly DependencyProperty CustomFormatSpecifierProperty = DependencyProperty.Register( "CustomFormatSpecifier", typeof( string ),
      typeof( DatePicker ), new UIPropertyMetadata( null ) );

    public DateTimeMaskMode DateTimeMaskMode
    {
      get
      {
        return (DateTimeMaskMode)GetValue( DateTimeMaskModeProperty );
      }
      set
      {
        SetValue( DateTimeMaskModeProperty, value );
      }
    }
    public IFormatProvider FormatProvider
    {
      get
      {
        return (IFormatProvider)GetValue( FormatProviderProperty );
      }
      set
      {
        SetValue( FormatProviderProperty, value );
      }
    }
    public string CustomFormatSpecifier
    {
      get
    {
      return (string)GetValue( CustomFormatSpecifierProperty );
    }
      set
    {
      SetValue( CustomFormatSpecifierProperty, value );
    }
    }
    #endregion Configuration members

    #region Validation members

    #region HasValidationError Property

    /// <summary>
    /// The template part whose error properties are being observed; it is kept so the handlers can
    /// later be removed from the same instance they were added to, and it is null whenever no
    /// handlers are attached.
    /// </summary>
    private DateTimeTextBox m_storedDateTimeTextBox;

    /// <summary>
    /// The key is private, so HasValidationError can be written only through SetHasValidationError
    /// and looks read-only from outside.
    /// </summary>
    private static readonly DependencyPropertyKey HasValidationErrorPropertyKey = DependencyProperty.RegisterReadOnly( "HasValidationError", typeof( bool ),
      typeof( DatePicker ), new UIPropertyMetadata( false ) );

    public static readonly DependencyProperty HasValidationErrorProperty = HasValidationErrorPropertyKey.DependencyProperty;

    public bool HasValidationError
    {
      get
      {
        return (bool)GetValue( HasValidationErrorProperty );
      }
    }

    /// <summary>
    /// Internal so that other code in the assembly can push the flag; inside this class it is
    /// called only from the text box mirroring code.
    /// </summary>
    internal void SetHasValidationError( bool value )
    {
      SetValue( HasValidationErrorPropertyKey, value );
    }

    /// <summary>
    /// Value-changed handler added in AddDateTimeTextBoxHandlers; the sender is always
    /// m_storedDateTimeTextBox, so the cast succeeds, and the handler copies its current flag.
    /// </summary>
    private void DateTimeTextBox_HasValidationErrorChanged( object sender, EventArgs e )
    {
      DateTimeTextBox datetimetb = sender as DateTimeTextBox;
      this.SetHasValidationError( datetimetb.HasValidationError );
    }


    #endregion HasValidationError Property

    #region HasParsingError Property

    /// <summary>
    /// Same read-only pattern as HasValidationError: a private key, and a public property taken
    /// from it.
    /// </summary>
    private static readonly DependencyPropertyKey HasParsingErrorPropertyKey = DependencyProperty.RegisterReadOnly( "HasParsingError", typeof( bool ), typeof( DatePicker ), new UIPropertyMetadata( false ) );

    public static readonly DependencyProperty HasParsingErrorProperty = HasParsingErrorPropertyKey.DependencyProperty;

    public bool HasParsingError
    {
      get
      {
        return (bool)GetValue( HasParsingErrorProperty );
      }
    }

    internal void SetHasParsingError( bool value )
    {
      SetValue( HasParsingErrorPropertyKey, value );
    }

    /// <summary>
    /// Mirrors the text box's HasParsingError whenever the descriptor reports a change.
    /// </summary>
    private void DateTimeTextBox_HasParsingErrorChanged( object sender, EventArgs e )
    {
      DateTimeTextBox datetimetb = sender as DateTimeTextBox;
      this.SetHasParsingError( datetimetb.HasParsingError );
    }


    #endregion HasParsingError Property

    #region IsValueOutOfRange Property

    /// <summary>
    /// Read-only flag mirrored from the observed text box, written only through
    /// SetIsValueOutOfRange.
    /// </summary>
    private static readonly DependencyPropertyKey IsValueOutOfRangePropertyKey = DependencyProperty.RegisterReadOnly( "IsValueOutOfRange", typeof( bool ),
      typeof( DatePicker ), new UIPropertyMetadata( false ) );

    public static readonly DependencyProperty IsValueOutOfRangeProperty = IsValueOutOfRangePropertyKey.DependencyProperty;

    public bool IsValueOutOfRange
    {
      get
      {
        return (bool)GetValue( IsValueOutOfRangeProperty );
      }
    }

    internal void SetIsValueOutOfRange( bool value )
    {
      SetValue( IsValueOutOfRangePropertyKey, value );
    }

    /// <summary>
    /// Mirrors the text box's IsValueOutOfRange whenever the descriptor reports a change.
    /// </summary>
    private void DateTimeTextBox_IsValueOutOfRangeChanged( object sender, EventArgs e )
    {
      DateTimeTextBox datetimetb = sender as DateTimeTextBox;
      this.SetIsValueOutOfRange( datetimetb.IsValueOutOfRange );
    }

    #endregion IsValueOutOfRange Property

    #endregion Validation members

    #region SelectedDate, SelectedYear, SelectedMonth, and SelectedDay Properties

    /// <summary>
    /// The default DateTime.Now.Date is evaluated once, when the static field is initialized, so
    /// every instance defaults to the date on which the type was first used, not the date on which
    /// it was created. OnDateChanged runs on every change.
    /// </summary>
    public static readonly DependencyProperty SelectedDateProperty =
     DependencyProperty.Register( "SelectedDate", typeof( DateTime? ), typeof( DatePicker ),
     new PropertyMetadata( DateTime.Now.Date, new PropertyChangedCallback( OnDateChanged ) ) );

    /// <summary>
    /// Null means no date is selected; the navigation commands treat null as a request to select
    /// 0001-01-01.
    /// </summary>
    public DateTime? SelectedDate
    {
      get
      {
        return (DateTime?)GetValue( SelectedDateProperty );
      }
      set
      {
        SetValue( SelectedDateProperty, value );
      }
    }

    /// <summary>
    /// Private wrappers over SelectedDate; each getter returns null when no date is selected, and
    /// each setter writes a whole new SelectedDate, which raises OnDateChanged once.
    /// </summary>
    private int? SelectedYear
    {
      get
      {
        DateTime? selectedDate = this.SelectedDate;
        if( !selectedDate.HasValue )
          return null;

        return selectedDate.Value.Year;
      }
      // Keeps month and day and keeps the day within the new year's month: 2024-02-29 with the
      // year set to 2023 gives min(29, 28) = 28, so 2023-02-28. An unsupported year such as 10000
      // makes DaysInMonth throw; the empty catch swallows it and leaves SelectedDate as it was.
      set
      {
        // Null is rejected because clearing the date is done through SelectedDate itself.
        if( !value.HasValue )
          throw new ArgumentNullException( "SelectedYear", "A null year can be provided by setting the SelectedDate property to null (Nothing in Visual Basic)." );

        DateTime? date = this.SelectedDate;
        // Without a date there is no month or day to keep, so 0001-01-01 serves as the base.
        if( !date.HasValue )
          date = DateTime.MinValue.Date;

        try
        {
          // This test is performed to prevent a DateTime argument out of range exception.
          int day = Math.Min( date.Value.Day, DateTime.DaysInMonth( value.Value, date.Value.Month ) );
          this.SelectedDate = new DateTime( value.Value, date.Value.Month, day );
        }
        catch
        {
        }
      }
    }
    private int? SelectedMonth
    {
      get
      {
        DateTime? selectedDate = this.SelectedDate;
        if( !selectedDate.HasValue )
          return null;

        return selectedDate.Value.Month;
      }
      // Keeps the year and keeps the day within the new month: 2023-01-31 with the month set to 4
      // gives min(31, 30) = 30, so 2023-04-30. A month outside 1 to 12 throws inside the try and
      // is swallowed, so SelectedDate stays as it was.
      set
      {
        if( !value.HasValue )
          throw new ArgumentNullException( "SelectedMonth", "A null month can be provided by setting the SelectedDate property to null (Nothing in Visual Basic)." );

        DateTime? date = this.SelectedDate;
        if( !date.HasValue )
          date = DateTime.MinValue.Date;

        try
        {
          // This test is performed to prevent a DateTime argument out of range exception.
          int day = Math.Min( date.Value.Day, DateTime.DaysInMonth( date.Value.Year, value.Value ) );
          this.SelectedDate = new DateTime( date.Value.Year, value.Value, day );
        }
        catch
        {
        }
      }
    }
    private int? SelectedDay
    {
      get
      {
        DateTime? selectedDate = this.SelectedDate;
        if( !selectedDate.HasValue )
          return null;

        return selectedDate.Value.Day;
      }
      // Unlike the year and month setters, this one does not clamp: setting day 31 on 2023-04-10
      // makes the DateTime constructor throw, the catch swallows it, and the date stays
      // 2023-04-10. Callers therefore clamp the day themselves before assigning it.
      set
      {
        if( !value.HasValue )
          throw new ArgumentNullException( "SelectedDay", "A null day can be provided by setting the SelectedDate property to null (Nothing in Visual Basic)." );

        DateTime? date = this.SelectedDate;
        if( !date.HasValue )
          date = DateTime.MinValue.Date;

        try
        {
          // This test is performed to prevent a DateTime argument out of range exception.
          this.SelectedDate = new DateTime( date.Value.Year, date.Value.Month, value.Value );
        }
        catch
        {
        }
      }
    }

    #endregion SelectedDate, SelectedYear, SelectedMonth, and SelectedDay Properties

    #region DayNames Property

    /// <summary>
    /// Rotates the current culture's day names so that the list starts on its FirstDayOfWeek. A new
    /// array is built from CurrentCulture on every get, and no change notification is raised, so a
    /// binding will not notice a culture change.
    /// </summary>
    public IEnumerable<string> DayNames
    {
      get
      {
        System.Globalization.DateTimeFormatInfo sdti = CultureInfo.CurrentCulture.DateTimeFormat;
        int day_count = sdti.DayNames.Length;
        // DayOfWeek is Sunday = 0 through Saturday = 6, which matches the index order of
        // DateTimeFormatInfo.DayNames.
        int first_day_of_week =(int)sdti.FirstDayOfWeek;
        string[] day_names = sdti.DayNames;
        string[] day_names_ordered = new string[ day_count ];
        
        for( int i = 0; i < day_count; i++ )
        {
          // With Monday (1) as first day and 7 names, i = 0 reads index 1 (Monday) and i = 6 reads
          // (1 + 6) % 7 = 0 (Sunday).
          day_names_ordered[ i ] = day_names[ ( first_day_of_week + i ) % day_count ];
        }

        return day_names_ordered;
      }
    }

    #endregion DayNames Property

    #region ShortestDayNames Property

    /// <summary>
    /// Same rotation as DayNames, applied to ShortestDayNames; for example, a culture whose week
    /// starts on Sunday gets the names back in their original order, since the offset is 0.
    /// </summary>
    public IEnumerable<string> ShortestDayNames
    {
      get
      {
        System.Globalization.DateTimeFormatInfo sdti = CultureInfo.CurrentCulture.DateTimeFormat;
        int day_count = sdti.ShortestDayNames.Length;
        int first_day_of_week = (int)sdti.FirstDayOfWeek;
        string[] shortestday_names = sdti.ShortestDayNames;
        string[] shortestday_names_ordered = new string[ day_count ];

        for( int i = 0; i < day_count; i++ )
        {
          shortestday_names_ordered[ i ] = shortestday_names[ ( first_day_of_week + i ) % day_count ];
        }

        return shortestday_names_ordered;
      }
    }

    #endregion ShortestDayNames Property

    #region IsSelectedDateToday Property

    /// <summary>
    /// False when no date is selected; otherwise compares only the date parts against the local
    /// current date. The value is computed on every get and raises no notification when the date
    /// changes.
    /// </summary>
    public bool IsSelectedDateToday
    {
      get
      {
        DateTime? date = this.SelectedDate;
        if( date.HasValue && ( date.Value.Date == DateTime.Now.Date ) )
          return true;
        else
          return false;
      }
    }

    #endregion IsSelectedDateToday Property

    #region DisplayedMonth Property

    /// <summary>
    /// The default DateTime.MinValue.Month is 1; the constructor replaces it with the current
    /// month. Its callback keeps DisplayedMonthName in step, but changing the month does not
    /// rebuild CalendarItems; each command calls RefreshCalendar itself.
    /// </summary>
    public static readonly DependencyProperty DisplayedMonthProperty =
     DependencyProperty.Register( "DisplayedMonth", typeof( int ), typeof( DatePicker ),
     new PropertyMetadata( DateTime.MinValue.Month,
                           new PropertyChangedCallback( DisplayedMonthChanged ) ) );

    public int DisplayedMonth
    {
      get
      {
        return (int)GetValue( DisplayedMonthProperty );
      }
      set
      {
        SetValue( DisplayedMonthProperty, value );
      }
    }

    #endregion DisplayedMonth Property

    #region DisplayedMonthName Property

    /// <summary>
    /// Registered without a default, so the value stays null until DisplayedMonthChanged first
    /// writes it; the constructor makes sure that happens.
    /// </summary>
    private static readonly DependencyPropertyKey DisplayedMonthNamePropertyKey =
     DependencyProperty.RegisterReadOnly( "DisplayedMonthName", typeof( string ),
                                          typeof( DatePicker ), new PropertyMetadata() );
    public static readonly DependencyProperty DisplayedMonthNameProperty =
      DisplayedMonthNamePropertyKey.DependencyProperty;

    public string DisplayedMonthName
    {
      get
      {
        return (string)GetValue( DisplayedMonthNameProperty );
      }
    }

    #endregion DisplayedMonthName Property

    #region DisplayedYear Property

    /// <summary>
    /// No change callback: setting DisplayedYear alone neither renames the month nor rebuilds the
    /// calendar, so callers follow it with RefreshCalendar.
    /// </summary>
    public static readonly DependencyProperty DisplayedYearProperty =
     DependencyProperty.Register( "DisplayedYear", typeof( int ), typeof( DatePicker ),
     new PropertyMetadata( DateTime.MinValue.Year ) );

    public int DisplayedYear
    {
      get
      {
        return (int)GetValue( DisplayedYearProperty );
      }
      set
      {
        SetValue( DisplayedYearProperty, value );
      }
    }

    #endregion DisplayedYear Property

    #region CalendarItemTemplate Property

    /// <summary>
    /// Its callback throws if a template selector is also set, so at most one of the template and
    /// the selector can be non-null at a time.
    /// </summary>
    public static readonly DependencyProperty CalendarItemTemplateProperty =
     DependencyProperty.Register( "CalendarItemTemplate", typeof( DataTemplate ), typeof( DatePicker ),
     new PropertyMetadata( new PropertyChangedCallback( CalendarItemTemplate_Changed ) ) );

    public DataTemplate CalendarItemTemplate
    {
      get
      {
        return (DataTemplate)GetValue( CalendarItemTemplateProperty );
      }
      set
      {
        SetValue( CalendarItemTemplateProperty, value );
      }
    }

    #endregion CalendarItemTemplate Property

    #region CalendarItemTemplateSelector Property

    /// <summary>
    /// Mutually exclusive with CalendarItemTemplate; the same check runs whichever of the two is
    /// set.
    /// </summary>
    public static readonly DependencyProperty CalendarItemTemplateSelectorProperty =
     DependencyProperty.Register( "CalendarItemTemplateSelector", typeof( DataTemplateSelector ), typeof( DatePicker ),
     new PropertyMetadata( new PropertyChangedCallback( CalendarItemTemplateSelector_Changed ) ) );

    public DataTemplateSelector CalendarItemTemplateSelector
    {
      get
      {
        return (DataTemplateSelector)GetValue( CalendarItemTemplateSelectorProperty );
      }
      set
      {
        SetValue( CalendarItemTemplateSelectorProperty, value );
      }
    }

    #endregion CalendarItemTemplateSelector Property

    #region CalendarItemContainerStyle Property

    /// <summary>
    /// Mutually exclusive with CalendarItemContainerStyleSelector; setting both non-null throws
    /// from the change callback.
    /// </summary>
    public static readonly DependencyProperty CalendarItemContainerStyleProperty =
     DependencyProperty.Register( "CalendarItemContainerStyle", typeof( Style ), typeof( DatePicker ),
     new PropertyMetadata( new PropertyChangedCallback( CalendarItemContainerStyle_Changed ) ) );

    public Style CalendarItemContainerStyle
    {
      get
      {
        return (Style)GetValue( CalendarItemContainerStyleProperty );
      }
      set
      {
        SetValue( CalendarItemContainerStyleProperty, value );
      }
    }

    #endregion CalendarItemContainerStyle Property

    #region CalendarItemContainerStyleSelector Property

    /// <summary>
    /// Mutually exclusive with CalendarItemContainerStyle, checked by the same helper.
    /// </summary>
    public static readonly DependencyProperty CalendarItemContainerStyleSelectorProperty =
     DependencyProperty.Register( "CalendarItemContainerStyleSelector", typeof( StyleSelector ), typeof( DatePicker ),
     new PropertyMetadata( new PropertyChangedCallback( CalendarItemContainerStyleSelector_Changed ) ) );

    public StyleSelector CalendarItemContainerStyleSelector
    {
      get
      {
        return (StyleSelector)GetValue( CalendarItemContainerStyleSelectorProperty );
      }
      set
      {
        SetValue( CalendarItemContainerStyleSelectorProperty, value );
      }
    }

    #endregion CalendarItemContainerStyleSelector Property

    #region CalendarUsePadding Property

    /// <summary>
    /// When true, RefreshCalendar surrounds the month's days with items from the adjacent months so
    /// the list covers whole weeks; when false, which is the default, only the month's own days are
    /// listed.
    /// </summary>
    internal static readonly DependencyProperty CalendarUsePaddingProperty =
      DependencyProperty.Register( "CalendarUsePadding", typeof( bool ), typeof( DatePicker ),
      new PropertyMetadata( false ) );

    internal bool CalendarUsePadding
    {
      get
      {
        return (bool)GetValue( CalendarUsePaddingProperty );
      }
      set
      {
        SetValue( CalendarUsePaddingProperty, value );
      }
    }

    #endregion CalendarUsePadding Property

    /// <summary>
    /// Raised while RefreshCalendar and ChangeSelectedItem change the collection or move its
    /// current item, so that CalendarDatePicker_PropertyChanged does not copy those moves back into
    /// SelectedDate.
    /// </summary>
    private bool m_inhibitSelectedItemChange = false;
    /// <summary>
    /// The view's source is always an ObservableCollection of CalendarItem; RefreshCalendar and
    /// UseCalendarDisplayChanged cast SourceCollection back to that type, so it must not be swapped
    /// for another collection type.
    /// </summary>
    ListCollectionView m_calendarItems = new ListCollectionView( new ObservableCollection<CalendarItem>() );

    #region CalendarItems Property

    //Note: The Date Picker is databound against this property to display a calendar.
    public CollectionView CalendarItems
    {
      // Returns the same view instance for the control's whole lifetime, so bindings made once
      // keep seeing rebuilds, and the current item marks the selected day.
      get
      {
        return m_calendarItems;
      }
    }

    #endregion CalendarItems Property

    #region UseCalendarDisplay Property

    /// <summary>
    /// Switching it on builds the calendar for the displayed month and switching it off empties it.
    /// It also enables the display commands and, together with SyncCalendarWithSelectedDate, lets
    /// date changes resynchronize the calendar.
    /// </summary>
    internal static readonly DependencyProperty UseCalendarDisplayProperty =
      DependencyProperty.Register( "UseCalendarDisplay", typeof( bool ), typeof( DatePicker ),
      new PropertyMetadata( false, new PropertyChangedCallback( UseCalendarDisplayChanged ) ) );

    internal bool UseCalendarDisplay
    {
      get
      {
        return (bool)GetValue( UseCalendarDisplayProperty );
      }
      set
      {
        SetValue( UseCalendarDisplayProperty, value );
      }
    }

    #endregion UseCalendarDisplay Property

    #region SyncCalendarWithSelectedDate Property

    /// <summary>
    /// Turning it on synchronizes the calendar at once; while it is on and UseCalendarDisplay is
    /// true, each SelectedDate change schedules another synchronization.
    /// </summary>
    public static readonly DependencyProperty SyncCalendarWithSelectedDateProperty =
      DependencyProperty.Register( "SyncCalendarWithSelectedDate", typeof( bool ), typeof( DatePicker ),
      new PropertyMetadata( false, new PropertyChangedCallback( SyncCalendarWithSelectedDateChanged ) ) );


    public bool SyncCalendarWithSelectedDate
    {
      get
      {
        return (bool)GetValue( SyncCalendarWithSelectedDateProperty );
      }
      set
      {
        SetValue( SyncCalendarWithSelectedDateProperty, value );
      }
    }

    #endregion SyncCalendarWithSelectedDate Property

    #region TodayContent Property

    /// <summary>
    /// Defaults to the string "Today"; this class never reads it.
    /// </summary>
    public static readonly DependencyProperty TodayContentProperty =
     DependencyProperty.Register( "TodayContent", typeof( object ), typeof( DatePicker ), new FrameworkPropertyMetadata( "Today" ) );

    public object TodayContent
    {
      get
      {
        return GetValue( TodayContentProperty );
      }
      set
      {
        SetValue( TodayContentProperty, value );
      }
    }

    #endregion TodayContent Property



    /// <summary>
    /// Order matters here. The command bindings and the CurrentItem subscription are set up before
    /// any state changes, and the year is set before the month. The calendar is not built here,
    /// because UseCalendarDisplay starts out false.
    /// </summary>
    public DatePicker()
    {
      InitializeCommandBindings();

      ( (INotifyPropertyChanged)this.CalendarItems ).PropertyChanged += new PropertyChangedEventHandler( CalendarDatePicker_PropertyChanged );

      // Initialize the display to the current month.
      this.DisplayedYear = DateTime.Now.Year;
      // Sets the displayed month to the current month, which fires DisplayedMonthChanged only if
      // it differs from the default of 1.
      this.DisplayedMonth = DateTime.Now.Month;
      // Called directly because in January the assignment above leaves the value at its default of
      // 1 and the callback never runs; the handler reads DisplayedMonth rather than the event
      // arguments, so empty arguments are enough.
      DisplayedMonthChanged( this, new DependencyPropertyChangedEventArgs() );

      // Handlers on the template's text box are attached when the control is loaded and detached
      // when it is unloaded, which keeps the descriptor subscriptions from outliving the control's
      // presence in the tree.
      this.Loaded += this.DatePicker_Loaded;
      this.Unloaded += this.DatePicker_Unloaded;
    }

    /// <summary>
    /// Selection commands can always execute; display commands can execute only while
    /// UseCalendarDisplay is true. Binding them on the control lets commands raised from inside its
    /// template route up and reach these handlers.
    /// </summary>
    private void InitializeCommandBindings()
    {
      // The ChangeSelected commands and the ChangeDisplayed commands unbox e.Parameter as int, so
      // a null or non-int parameter throws from the handler.
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedDay, this.OnChangeDay, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedMonth, this.OnChangeMonth, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedWeek, this.OnChangeWeek, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeSelectedYear, this.OnChangeYear, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectToday, this.OnGoToToday, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextDay, this.OnNextDay, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextMonth, this.OnNextMonth, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextWeek, this.OnNextWeek, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectNextYear, this.OnNextYear, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousDay, this.OnPreviousDay, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousMonth, this.OnPreviousMonth, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousWeek, this.OnPreviousWeek, this.OnCanExecuteCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.SelectPreviousYear, this.OnPreviousYear, this.OnCanExecuteCommand ) );

      // These calendar commands share OnCanExecuteCalendarCommand, so they are all disabled while
      // UseCalendarDisplay is false.
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeDisplayedMonth, this.OnChangeDisplayedMonth, this.OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.ChangeDisplayedYear, this.OnChangeDisplayedYear, this.OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayNextMonth, this.OnDisplayNextMonth, this.OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayNextYear, this.OnDisplayNextYear, this.OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayPreviousMonth, this.OnDisplayPreviousMonth, this.OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayPreviousYear, this.OnDisplayPreviousYear, this.OnCanExecuteCalendarCommand ) );
      this.CommandBindings.Add( new CommandBinding( DatePickerCommands.DisplayToday, this.OnDisplayToday, this.OnCanExecuteCalendarCommand ) );
    }

    /// <summary>
    /// Attaches only when nothing is stored, so a Loaded that follows OnApplyTemplate does not
    /// subscribe a second time; after Unloaded clears the field, the next Loaded looks the part up
    /// again.
    /// </summary>
    private void DatePicker_Loaded( object sender, RoutedEventArgs e )
    {
      // Stores the current TextBox associated to the date picker, so we can remove the Event Handler
      // when the date picker is unloaded.
      if( m_storedDateTimeTextBox == null )
      {
        // The lookup returns null before the template is applied or when the part is not a
        // DateTimeTextBox; in both cases no handlers are added.
        m_storedDateTimeTextBox = this.DatePickerFocusRoot as DateTimeTextBox;

        if( m_storedDateTimeTextBox != null )
          AddDateTimeTextBoxHandlers();
      }
    }

    /// <summary>
    /// Detaching also clears m_storedDateTimeTextBox, which lets the next Loaded reattach.
    /// </summary>
    private void DatePicker_Unloaded( object sender, RoutedEventArgs e )
    {
      RemoveDateTimeTextBoxHandlers();
    }

    //Command reaction

    private void OnCanExecuteCommand( object sender, CanExecuteRoutedEventArgs e )
    {
      // Selection commands have no precondition; a null SelectedDate is handled inside each
      // handler.
      e.CanExecute = true;
      return;
    }

    /// <summary>
    /// With no date, this selects 0001-01-01 instead of advancing. Otherwise it adds a year,
    /// wrapping from 9999 to 1, and then keeps month and day within the culture calendar's limits
    /// for the new year.
    /// </summary>
    private void OnNextYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;
      else
      {
        // Increment the year
        int UpdatedYear = this.SelectedYear.Value + 1;
        // Example: 9999-06-15 becomes 0001-06-15 instead of overflowing.
        if( UpdatedYear > DateTime.MaxValue.Year )
          UpdatedYear = DateTime.MinValue.Year;
        // The SelectedYear setter already limits the day using the Gregorian month length; the
        // checks below repeat this with the current culture's calendar.
        this.SelectedYear = UpdatedYear;

        // Handle the edge case where the current month is February of a leap year
        // and the new year is not a leap year.
        int monthsLastYear = cal.GetMonthsInYear( UpdatedYear );

        // Only needed when the culture calendar has fewer months in the new year than the selected
        // month number.
        if( this.SelectedMonth > monthsLastYear )
          this.SelectedMonth = monthsLastYear;

        // Handle the edge case where the current day is February 29th of a leap year
        // and the new year is not a leap year.
        int selDaysInNewMonth = cal.GetDaysInMonth( UpdatedYear, this.SelectedMonth.Value );

        // Example: 2024-02-29 reaches this point as 2023-02-28 from the setter; 28 is not greater
        // than 28, so nothing changes.
        if( this.SelectedDay > selDaysInNewMonth )
          this.SelectedDay = selDaysInNewMonth;
      }
    }

    /// <summary>
    /// December moves to January of the next year, wrapping 9999 to 1; any other month simply
    /// increments. Each property assignment writes SelectedDate separately, so observers can see
    /// the intermediate values.
    /// </summary>
    private void OnNextMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;
      else
      {

        // The last month is taken from the culture calendar's month count for the selected year
        // rather than assumed to be 12.
        if( this.SelectedMonth == cal.GetMonthsInYear( this.SelectedYear.Value ) )
        {
          // Reset month and update year
          int UpdatedYear = this.SelectedYear.Value + 1;
          if( UpdatedYear > DateTime.MaxValue.Year )
            UpdatedYear = DateTime.MinValue.Year;

          // Sets the year first, then the month: 2023-12-31 passes through 2024-12-31 before
          // becoming 2024-01-31.
          this.SelectedYear = UpdatedYear;
          this.SelectedMonth = 1;
        }
        else
          // Increment the month
          this.SelectedMonth = this.SelectedMonth + 1;

        // Example: from 2023-01-31, the month setter already gives 2023-02-28, so newMaxDay is 28
        // and the check below makes no further change.
        int newMaxDay = cal.GetDaysInMonth( this.SelectedYear.Value, this.SelectedMonth.Value );

        // Change the day to 30 if before it was 31 and the month is not January.
        if( this.SelectedDay > newMaxDay )
          this.SelectedDay = newMaxDay;
      }
    }

    /// <summary>
    /// Moves forward one day, rolling into the next month and year from the last day of a month,
    /// with a null date becoming 0001-01-01.
    /// </summary>
    private void OnNextDay( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;
      else
      {
        // The month length comes from the culture calendar, so the rollover point follows that
        // calendar.
        int daysInMonth = cal.GetDaysInMonth( this.SelectedYear.Value, this.SelectedMonth.Value );

        if( this.SelectedDay == daysInMonth )
        {
          // The day is set to 1 first, so the month step that follows never needs to clamp:
          // 2023-01-31 becomes 2023-01-01, then 2023-02-01.
          this.SelectedDay = 1;

          // The first day of the month has been previously modified,
          // Post the change to the next month too.
          this.OnNextMonth( sender, e );

        }
        else
          this.SelectedDay = this.SelectedDay + 1;
      }
    }

    /// <summary>
    /// Steps one day at a time, as many times as the culture has day names (7), so each step
    /// handles month and year rollover. From null, the first step selects 0001-01-01 and the
    /// remaining six reach 0001-01-07.
    /// </summary>
    private void OnNextWeek( object sender, ExecutedRoutedEventArgs e )
    {
      // Every step writes SelectedDate, so a week move raises at least seven change notifications.
      int numDays = CultureInfo.CurrentCulture.DateTimeFormat.DayNames.Length;
      for( int i = 0; i < numDays; i++ )
      {
        this.OnNextDay( sender, e );
      }
    }

    /// <summary>
    /// With no date, this selects 0001-01-01. Otherwise it subtracts a year, wrapping from 1 to
    /// 9999, and keeps month and day within the new year's limits, as OnNextYear does.
    /// </summary>
    private void OnPreviousYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;
      else
      {
        // Decrement the year
        int UpdatedYear = this.SelectedYear.Value - 1;
        // Example: 0001-03-10 becomes 9999-03-10.
        if( UpdatedYear < DateTime.MinValue.Year )
          UpdatedYear = DateTime.MaxValue.Year;

        this.SelectedYear = UpdatedYear;

        // Handle the edge case where the current month is February of a leap year
        // and the new year is not a leap year.
        int monthsLastYear = cal.GetMonthsInYear( UpdatedYear );

        if( this.SelectedMonth > monthsLastYear )
          this.SelectedMonth = monthsLastYear;

        // Handle the edge case where the current day is February 29th of a leap year
        // and the new year is not a leap year.
        int selDaysInNewMonth = cal.GetDaysInMonth( UpdatedYear, this.SelectedMonth.Value );

        if( this.SelectedDay > selDaysInNewMonth )
          this.SelectedDay = selDaysInNewMonth;
      }
    }

    /// <summary>
    /// January moves to the last month of the previous year, wrapping 1 to 9999; any other month
    /// decrements, with the day kept within the new month.
    /// </summary>
    private void OnPreviousMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;
      else
      {
        // 1 is the first month in every calendar this code handles, so it marks where the year
        // changes.
        if( this.SelectedMonth == 1 )
        {
          // Set month to December and decrement year.
          int UpdatedYear = this.SelectedYear.Value - 1;
          if( UpdatedYear < DateTime.MinValue.Year )
            UpdatedYear = DateTime.MaxValue.Year;

          this.SelectedYear = UpdatedYear;
          // Example: 2023-01-15 becomes 2022-01-15 and then 2022-12-15, the month count coming
          // from the culture calendar.
          this.SelectedMonth = cal.GetMonthsInYear( this.SelectedYear.Value );
        }
        else
          // decrement month
          this.SelectedMonth = this.SelectedMonth - 1;

        // Example: 2023-03-31 becomes 2023-02-28 through the month setter, so this check finds 28
        // and changes nothing.
        int newMaxDay = cal.GetDaysInMonth( this.SelectedYear.Value, this.SelectedMonth.Value );

        // Change the day to 29, 30 or 28 if before it was 31 and the month is not January.
        if( this.SelectedDay > newMaxDay )
          this.SelectedDay = newMaxDay;
      }
    }

    /// <summary>
    /// Moves back one day; from day 1 it steps to the previous month and then selects that month's
    /// last day.
    /// </summary>
    private void OnPreviousDay( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;
      else
      {
        // Example: 2023-03-01 becomes 2023-02-01 through OnPreviousMonth, then 2023-02-28.
        if( this.SelectedDay == 1 )
        {
          // Re-position on the previous Month and set day to the max days of that month.
          this.OnPreviousMonth( sender, e );

          // At the lower bound, 0001-01-01 becomes 9999-12-01 and then 9999-12-31.
          this.SelectedDay = cal.GetDaysInMonth( this.SelectedYear.Value,
                                                 this.SelectedMonth.Value );
        }
        else
          this.SelectedDay = this.SelectedDay - 1;
      }
    }

    /// <summary>
    /// Seven single-day steps back, each handling month and year rollover, and each raising its own
    /// SelectedDate change.
    /// </summary>
    private void OnPreviousWeek( object sender, ExecutedRoutedEventArgs e )
    {
      int numDays = CultureInfo.CurrentCulture.DateTimeFormat.DayNames.Length;
      for( int i = 0; i < numDays; i++ )
      {
        this.OnPreviousDay( sender, e );
      }
    }

    /// <summary>
    /// Sets the year from the command parameter and keeps month and day within the new year's
    /// limits.
    /// </summary>
    private void OnChangeYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int newValue = (int)e.Parameter;
      // Computed before anything is assigned, so if the culture calendar rejects the year, the
      // exception leaves SelectedDate untouched.
      int selMaxMonthInNewY = cal.GetMonthsInYear( newValue );


      // Gives the year setter a base date to keep month and day from.
      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;

      // An unsupported year is swallowed by the setter, which leaves the date unchanged.
      this.SelectedYear = newValue;

      // Handle the edge case where the current month is February of a leap year
      // and the new year is not a leap year.
      if( this.SelectedMonth > selMaxMonthInNewY )
      {
        // The day is checked only inside this branch; shortening a February 29 is already handled
        // by the year setter.
        this.SelectedMonth = selMaxMonthInNewY;

        // Handle the edge case where the current day is February 29th of a leap year
        // and the new year is not a leap year.
        int selDaysInNewMonth = cal.GetDaysInMonth( newValue, selMaxMonthInNewY );

        if( this.SelectedDay > selDaysInNewMonth )
          this.SelectedDay = selDaysInNewMonth;
      }
    }

    /// <summary>
    /// Sets the month from the command parameter; the month setter keeps the day within the new
    /// month, for example 2023-01-31 with parameter 4 gives 2023-04-30.
    /// </summary>
    private void OnChangeMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int newValue = (int)e.Parameter;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;

      // A month outside 1 to 12 is swallowed by the setter, but the GetDaysInMonth call below then
      // receives that same value.
      this.SelectedMonth = newValue;

      // Looks up the month length in the culture calendar for the already updated year.
      int newMaxDay = cal.GetDaysInMonth( this.SelectedYear.Value, newValue );

      // Change the day to 29, 30 or 28 if before it was 31 and the month is not January.
      if( this.SelectedDay > newMaxDay )
        this.SelectedDay = newMaxDay;
    }

    /// <summary>
    /// Sets the day from the command parameter. A day past the end of the month is ignored by the
    /// setter, so 31 on a date in April leaves the date unchanged.
    /// </summary>
    private void OnChangeDay( object sender, ExecutedRoutedEventArgs e )
    {
      int newValue = (int)e.Parameter;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;

      // A null SelectedDate was replaced just above, so the setter always has a base date here.
      this.SelectedDay = newValue;
    }

    /// <summary>
    /// Moves the selected date to the given week number and keeps the day of the week. The current
    /// week is found with the culture's week rule and first day, and the date is shifted by whole
    /// weeks.
    /// </summary>
    private void OnChangeWeek( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int numDays = CultureInfo.CurrentCulture.DateTimeFormat.DayNames.Length;

      if( this.SelectedDate == null )
        this.SelectedDate = DateTime.MinValue.Date;

      // With no date selected, the week is measured from 0001-01-01.
      int curWeek = cal.GetWeekOfYear( this.SelectedDate.Value,
                                       CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule,
                                       CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek );
      int changeWeek = (int)e.Parameter;

      // Example: current week 10 and target week 12 give (12 - 10) * 7 = 14 days forward; a
      // smaller target gives a negative shift.
      int daysDiff = ( changeWeek - curWeek ) * numDays;

      DateTime newDate;
      // AddDays on the culture calendar applies the shift in a single step, so SelectedDate
      // changes only once.
      newDate = cal.AddDays( this.SelectedDate.Value, daysDiff );

      this.SelectedDate = newDate;
    }

    private void OnGoToToday( object sender, ExecutedRoutedEventArgs e )
    {
      // DateTime.Today carries no time part, matching the midnight values the other handlers
      // produce.
      this.SelectedDate = DateTime.Today;
    }

    //Calendar reaction

    private void OnCanExecuteCalendarCommand( object sender, CanExecuteRoutedEventArgs e )
    {
      // Display commands are meaningful only while the calendar is populated, so they are disabled
      // when UseCalendarDisplay is false.
      if( this.UseCalendarDisplay )
      {
        e.CanExecute = true;
        return;
      }
      else
      {
        e.CanExecute = false;
        return;
      }
    }

    /// <summary>
    /// Changes only the displayed year, wrapping 9999 to 1, and leaves SelectedDate alone; the
    /// month is brought within the new year's count before the rebuild.
    /// </summary>
    private void OnDisplayNextYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      // Increment the year
      int UpdatedYear = this.DisplayedYear + 1;
      // Example: a displayed year of 9999 becomes 1.
      if( UpdatedYear > DateTime.MaxValue.Year )
        UpdatedYear = DateTime.MinValue.Year;
      this.DisplayedYear = UpdatedYear;
      // With the Gregorian calendar this is always 12, so the month check below changes nothing
      // there.
      int monthsLastYear = cal.GetMonthsInYear( UpdatedYear );

      // Handle the edge case where the current month is February of a leap year
      // and the new year is not a leap year.
      if( this.DisplayedMonth > monthsLastYear )
        this.DisplayedMonth = monthsLastYear;

      this.RefreshCalendar();
    }

    /// <summary>
    /// Advances the displayed month, rolling December into January of the next year; setting
    /// DisplayedMonth also updates DisplayedMonthName through its callback.
    /// </summary>
    private void OnDisplayNextMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      // The last month comes from the culture calendar's count for the displayed year.
      if( this.DisplayedMonth == cal.GetMonthsInYear( this.DisplayedYear ) )
      {
        // Reset month and update year
        int UpdatedYear = this.DisplayedYear + 1;
        if( UpdatedYear > DateTime.MaxValue.Year )
          UpdatedYear = DateTime.MinValue.Year;
        this.DisplayedYear = UpdatedYear;
        this.DisplayedMonth = 1;
      }
      else
        // Increment the month
        this.DisplayedMonth += 1;

      // The rebuild also moves the current item to SelectedDate's day if it appears in the new
      // month.
      RefreshCalendar();
    }

    /// <summary>
    /// Changes only the displayed year, wrapping 1 to 9999, keeps the month within range, then
    /// rebuilds.
    /// </summary>
    private void OnDisplayPreviousYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      // Decrement the year
      int UpdatedYear = this.DisplayedYear - 1;
      if( UpdatedYear < DateTime.MinValue.Year )
        UpdatedYear = DateTime.MaxValue.Year;
      this.DisplayedYear = UpdatedYear;
      int monthsLastYear = cal.GetMonthsInYear( UpdatedYear );

      // Handle the edge case where the current month is February of a leap year
      // and the new year is not a leap year.
      if( this.DisplayedMonth > monthsLastYear )
        this.DisplayedMonth = monthsLastYear;

      this.RefreshCalendar();
    }

    /// <summary>
    /// Moves the display back one month, with January going to the last month of the previous year.
    /// </summary>
    private void OnDisplayPreviousMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar; ;
      // Example: January of year 1 becomes December of 9999.
      if( this.DisplayedMonth == 1 )
      {
        // Set month to December and decrement year.
        int UpdatedYear = this.DisplayedYear - 1;
        if( UpdatedYear < DateTime.MinValue.Year )
          UpdatedYear = DateTime.MaxValue.Year;
        this.DisplayedYear = UpdatedYear;
        this.DisplayedMonth = cal.GetMonthsInYear( this.DisplayedYear );
      }
      else
        // decrement month
        this.DisplayedMonth -= 1;

      this.RefreshCalendar();
    }

    /// <summary>
    /// Sets the displayed year from the command parameter without checking its range; the DateTime
    /// constructor in RefreshCalendar is where an unsupported year fails.
    /// </summary>
    private void OnChangeDisplayedYear( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int newYear = (int)e.Parameter;
      this.DisplayedYear = newYear;

      // Keeps the displayed month valid for the new year before the rebuild.
      int selMaxMonthInNewY = cal.GetMonthsInYear( newYear );
      if( this.DisplayedMonth > selMaxMonthInNewY )
        this.DisplayedMonth = selMaxMonthInNewY;

      RefreshCalendar();
    }

    /// <summary>
    /// A month outside 1 to the year's month count is ignored, but the calendar is still rebuilt
    /// for the unchanged month.
    /// </summary>
    private void OnChangeDisplayedMonth( object sender, ExecutedRoutedEventArgs e )
    {
      Calendar cal = CultureInfo.CurrentCulture.Calendar;
      int newMonth = (int)e.Parameter;
      // Example: a parameter of 0 or 13 leaves DisplayedMonth as it was.
      if( newMonth <= cal.GetMonthsInYear( this.DisplayedYear ) && newMonth > 0 )
      {
        this.DisplayedMonth = newMonth;
      }

      RefreshCalendar();
    }

    /// <summary>
    /// Shows the current month and year without changing SelectedDate.
    /// </summary>
    private void OnDisplayToday( object sender, ExecutedRoutedEventArgs e )
    {
      DateTime now = DateTime.Now;

      // The month is set first, so the month name updates immediately; the year has no callback.
      this.DisplayedMonth = now.Month;
      this.DisplayedYear = now.Year;

      RefreshCalendar();
    }

    //Date changes events

    private static void OnDateChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
      // Change callback for SelectedDate: it resynchronizes the calendar only while both the
      // calendar display and syncing are on.
      DatePicker dp = (DatePicker)d;

      if( dp.UseCalendarDisplay && dp.SyncCalendarWithSelectedDate )
      {
        // Deferred through the dispatcher: the handler reads SelectedDate when it runs, so a
        // command that writes several intermediate dates ends with the calendar showing the final
        // one. Every write still queues its own call.
        dp.Dispatcher.BeginInvoke( DispatcherPriority.Normal,
                                    new GenericHandler( dp.SynchronizeCalendar ) );
      }
    }

    //Template changed events
    private static void CalendarItemTemplate_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      // Clearing either property to null always passes, so switching from a template to a selector
      // means clearing the first one before setting the second.
      if( AreBothDPDefined( sender, DatePicker.CalendarItemTemplateProperty, DatePicker.CalendarItemTemplateSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemTemplate and the CalendarItemTemplateSelector properties." );
    }

    /// <summary>
    /// Same mutual exclusion check as CalendarItemTemplate_Changed, triggered from the other side.
    /// </summary>
    private static void CalendarItemTemplateSelector_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemTemplateProperty, DatePicker.CalendarItemTemplateSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemTemplate and the CalendarItemTemplateSelector properties." );
    }

    /// <summary>
    /// Rejects a container style while a style selector is also set.
    /// </summary>
    private static void CalendarItemContainerStyle_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemContainerStyleProperty, DatePicker.CalendarItemContainerStyleSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemContainerStyle and the CalendarItemContainerStyleSelector properties." );
    }

    /// <summary>
    /// Rejects a style selector while a container style is also set.
    /// </summary>
    private static void CalendarItemContainerStyleSelector_Changed( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      if( AreBothDPDefined( sender, DatePicker.CalendarItemContainerStyleProperty, DatePicker.CalendarItemContainerStyleSelectorProperty ) )
        throw new InvalidOperationException( "Cannot define both the CalendarItemContainerStyle and the CalendarItemContainerStyleSelector properties." );
    }

    //View change event.
    private static void DisplayedMonthChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      // Reads DisplayedMonth from the control rather than from e, so the constructor can call it
      // with empty arguments.
      DatePicker dp = (DatePicker)sender;

      // The month name comes from the current culture and is looked up on each change, never
      // cached.
      string monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName( dp.DisplayedMonth );

      // Writing through the private key is the only way DisplayedMonthName gets a value.
      dp.SetValue( DatePicker.DisplayedMonthNamePropertyKey, monthName );
    }

    /// <summary>
    /// Handles the <see cref="P:Xceed.Wpf.Controls.DatePicker.SyncCalendarWithSelectedDate"/> property changed event.
    /// </summary>
    /// <param name="sender">The <see cref="T:Xceed.Wpf.Controls.DatePicker"/> dependency object.</param>
    /// <param name="e">Contains information about the dependency property that changed value.</param>
    private static void SyncCalendarWithSelectedDateChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      // Runs the synchronization immediately, not through the dispatcher, whenever syncing is
      // switched on, and does so whether or not UseCalendarDisplay is set.
      DatePicker datePicker = (DatePicker)sender;
      if( datePicker.SyncCalendarWithSelectedDate )
      {
        // May rebuild CalendarItems through RefreshCalendar if the displayed month or year differs
        // from the selected date.
        datePicker.SynchronizeCalendar();
      }
    }

    /// <summary>
    /// Handles the <see cref="P:Xceed.Wpf.Controls.DatePicker.UseCalendarDisplay"/> property changed event.
    /// </summary>
    /// <param name="sender">The <see cref="T:Xceed.Wpf.Controls.DatePicker"/> dependency object.</param>
    /// <param name="e">Contains information about the dependency property that changed value.</param>
    private static void UseCalendarDisplayChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      // Switching the display on builds items for the current DisplayedYear and DisplayedMonth;
      // switching it off empties the source collection, leaving the view with no items.
      DatePicker dp = (DatePicker)sender;

      if( dp.UseCalendarDisplay == true )
      {
        dp.RefreshCalendar();
      }
      else
      {
        // The cast relies on m_calendarItems having been created over an ObservableCollection of
        // CalendarItem.
        ObservableCollection<CalendarItem> calitems = (ObservableCollection<CalendarItem>)dp.CalendarItems.SourceCollection;

        calitems.Clear();
      }
    }


    //Focus managment events

    protected override void OnPreviewGotKeyboardFocus( KeyboardFocusChangedEventArgs e )
    {
      // Redirects focus that lands on the control itself into the inner focus part; focus moving
      // between elements inside the template is not affected.
      base.OnPreviewGotKeyboardFocus( e );

      // Don't handle this routed event a second time.
      if( e.Handled )
        return;

      // Check whether the DatePicker itself that's getting focus..
      if( e.OriginalSource == this )
      {
        // If so, move focus in the appopriate direction
        if( this.IsKeyboardFocusWithin )
        {
          // Focus is moving from a descendant onto the control itself, so it is passed to the
          // previous element instead of stopping on the control.
          e.Handled = true;
          // Marking the event handled first stops the control from also taking focus.
          this.MoveFocus( new TraversalRequest( FocusNavigationDirection.Previous ) );
        }
        else
        {
          // Forward effective focus to the DateTimeTextBox, obtained using the focus root reference.
          FrameworkElement feDateTimeTextBox = this.DatePickerFocusRoot;

          // Before the template is applied, or without the named part, focus stays on the control
          // as usual.
          if( feDateTimeTextBox != null )
          {
            // Override logical focus and redirect it to the DateTimeTextBox.
            e.Handled = true;
            // Focusing the part restarts this preview event with the part as the source, so the
            // e.OriginalSource check above lets it through.
            feDateTimeTextBox.Focus();
          }
        }
      }
    }

    /// <summary>
    /// GotFocus bubbles up from the inner part; rewriting Source means handlers above this control
    /// see the DatePicker, not its text box, as the element that got focus.
    /// </summary>
    protected override void OnGotFocus( RoutedEventArgs e )
    {
      base.OnGotFocus( e );

      // Override the Source property to redirect the focus action of the DateTimeTextBox back to the current DatePicker control.
      e.Source = this;
    }

    #region DatePickerFocusRoot Property

    /// <summary>
    /// Searches the visual tree on every access rather than caching the result; it returns null
    /// until the template has produced the part.
    /// </summary>
    internal FrameworkElement DatePickerFocusRoot
    {
      get
      {
        return this.GetDatePickerFocusRoot( this );
      }
    }

    /// <summary>
    /// A depth-first search in child order for a FrameworkElement named PART_DatePickerFocusRoot,
    /// which returns the first match it finds.
    /// </summary>
    private FrameworkElement GetDatePickerFocusRoot( FrameworkElement frameworkElement )
    {
      // For an element with no visual children the loop is skipped and the method returns null.
      int count = VisualTreeHelper.GetChildrenCount( frameworkElement );

      for( int i = 0; i < count; i++ )
      {
        FrameworkElement childFrameworkElement = VisualTreeHelper.GetChild( frameworkElement, i ) as FrameworkElement;

        if( childFrameworkElement != null )
        {
          // Each child's name is checked before its subtree, so a matching element is returned
          // even if it contains another match.
          if( childFrameworkElement.Name == "PART_DatePickerFocusRoot" )
            return childFrameworkElement;

          // Children that are not FrameworkElements are skipped along with their subtrees, so the
          // part must lie under a chain of FrameworkElements.
          FrameworkElement childFrameworkElementFound = GetDatePickerFocusRoot( childFrameworkElement );

          if( childFrameworkElementFound != null )
            return childFrameworkElementFound;
        }
      }

      return null;
    }

    #endregion DatePickerFocusRoot Property

    /// <summary>
    /// A new template can replace the text box, so handlers are moved from the old part to the new
    /// one.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // Detaches from the previous part, if any, and clears the field before the new lookup.
      this.RemoveDateTimeTextBoxHandlers();

      // OnApplyTemplate runs after the template's visual tree has been built, so the search can
      // find the part here.
      m_storedDateTimeTextBox = this.DatePickerFocusRoot as DateTimeTextBox;

      if( m_storedDateTimeTextBox != null )
        AddDateTimeTextBoxHandlers();
    }

    /// <summary>
    /// Copies the date of the view's current item into SelectedDate when the current item changes
    /// through a path other than this class's own rebuilds.
    /// </summary>
    private void CalendarDatePicker_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      try
      {
        // Other property changes on the view, such as Count, are ignored.
        if( e.PropertyName == "CurrentItem" )
        {
          CalendarItem cItem = (CalendarItem)this.CalendarItems.CurrentItem;
          // Set while RefreshCalendar or ChangeSelectedItem move the current item, so that those
          // moves do not write SelectedDate back.
          if( !m_inhibitSelectedItemChange )
          {
            // A null current item, for example after Clear, leaves SelectedDate unchanged instead
            // of clearing it.
            if( cItem != null )
            {
              this.SelectedDate = cItem.Date;
            }
          }
        }
      }
      catch( Exception ex )
      {
        // Debug.Write is conditional on DEBUG, so release builds only rethrow; the bare throw
        // keeps the original stack trace.
        Debug.Write( ex.Message + ex.StackTrace );
        throw;
      }
    }

    #region Private Methods

    //Determine if both dependency property are defined
    private static bool AreBothDPDefined( DependencyObject d, DependencyProperty first, DependencyProperty second )
    {
      // Reads both values; one that is unset or null counts as undefined, and the result is true
      // only when both are defined.
      object firstValue = d.GetValue( first );

      bool firstIsDefined = true;

      object secondValue = d.GetValue( second );

      bool secondIsDefined = true;

      if( firstValue == DependencyProperty.UnsetValue || firstValue == null )
        firstIsDefined = false;

      if( secondValue == DependencyProperty.UnsetValue || secondValue == null )
        secondIsDefined = false;

      bool result = false;

      if( firstIsDefined == true && secondIsDefined == true )
        result = true;

      return result;
    }

    //REFRESHING CALENDAR
    /// <summary>
    /// Refreshes the calendar by altering the calendar items for the current month.
    /// </summary>
    private void RefreshCalendar()
    {
      // Rebuilds the items for DisplayedYear and DisplayedMonth: optional leading padding, every
      // day of the month, optional trailing padding, then it moves the current item to
      // SelectedDate's day. The flag keeps Clear and Add from writing SelectedDate.
      m_inhibitSelectedItemChange = true;

      //Create new calendar items for grid display
      ObservableCollection<CalendarItem> calitems = (ObservableCollection<CalendarItem>)this.CalendarItems.SourceCollection;
      // Weekdays and month lengths come from the culture calendar, while dates are built with
      // Gregorian DateTime constructors.
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      // Clearing first means the list never mixes items from two months.
      calitems.Clear();

      //start by fill with padding days at the beggining if necessary

      DateTime cDate = new DateTime( this.DisplayedYear, this.DisplayedMonth, 1 );
      // The week in the grid starts on the culture's first day of the week.
      DayOfWeek firstday = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

      DayOfWeek cDateDayOfWeek = cal.GetDayOfWeek( cDate );

      // DayOfWeek arithmetic: a month starting on Wednesday (3) with Monday (1) first gives 2
      // leading days.
      int padBegin = cDateDayOfWeek - firstday;

      // Example: a month starting on Sunday (0) with Monday first gives -1, then 6 leading days.
      if( padBegin < 0 ) padBegin += 7;

      // Moves back into the previous month, wrapping January of year 1 back to December of 9999.
      cDate = GetDateWithDayOffset( cDate, -padBegin );

      // The padding count is computed even without padding, but items are added only when
      // CalendarUsePadding is true.
      if( this.CalendarUsePadding )
      {
        for( int i = 0; i < padBegin; i++ )
        {
          CalendarItem calitem = GenerateCalendarItem( cDate, true );
          calitems.Add( calitem );
          // Stops advancing at the maximum date, so the AddDays call cannot go past DateTime's
          // range.
          if( cDate != DateTime.MaxValue.Date ) cDate = cal.AddDays( cDate, 1 );
        }
      }

      //fill with the days of the desired month
      int daysInMonth = cal.GetDaysInMonth( this.DisplayedYear, this.DisplayedMonth );
      // One item per day of the month, marked as not padding; example: February 2023 adds 28
      // items.
      for( int i = 1; i <= daysInMonth; i++ )
      {
        // Built directly from the displayed year and month, so an unsupported DisplayedYear throws
        // here.
        DateTime day = new DateTime( this.DisplayedYear, this.DisplayedMonth, i );
        CalendarItem calitem = GenerateCalendarItem( day, false );
        calitems.Add( calitem );
      }

      //fill with final padding if necessary
      DateTime lastDate = new DateTime( this.DisplayedYear, this.DisplayedMonth, daysInMonth );

      DayOfWeek monthEndDayOfWeek = cal.GetDayOfWeek( lastDate );
      // The last column is the day before the first day of the week: Monday first gives (1 + 6) %
      // 7 = 0, Sunday.
      DayOfWeek targetEndDayOfWeek = (DayOfWeek)( ( (int)firstday + 6 ) % 7 );
      // Example: a month ending on Thursday (4) with Sunday (0) as the target gives -4, then 3
      // trailing days.
      int padEnd = (int)targetEndDayOfWeek - (int)monthEndDayOfWeek;

      // With padding on, padBegin + daysInMonth + padEnd is always a multiple of 7, so the grid
      // has whole weeks.
      if( padEnd < 0 ) padEnd += 7;

      // Trailing padding starts the day after the month ends.
      lastDate = GetDateWithDayOffset( lastDate, 1 );

      // Trailing items are added only with padding enabled, each marked as padding.
      if( this.CalendarUsePadding )
      {
        for( int i = 0; i < padEnd; i++ )
        {
          CalendarItem calitem = GenerateCalendarItem( lastDate, true );
          calitems.Add( calitem );
          if( cDate != DateTime.MaxValue.Date ) lastDate = cal.AddDays( lastDate, 1 );
        }
      }

      // Cleared here; ChangeSelectedItem sets and clears it again around its own moves.
      m_inhibitSelectedItemChange = false;

      //Change selected item
      this.ChangeSelectedItem();
    }

    /// <summary>
    /// The padding flag marks days that belong to an adjacent month rather than the displayed one.
    /// </summary>
    private static CalendarItem GenerateCalendarItem( DateTime _date, bool padding )
    {
      CalendarItem calitem = new CalendarItem( _date, padding );
      return calitem;
    }

    private void ChangeSelectedItem()
    {
      // Keeps the moves below from feeding back into SelectedDate through the CurrentItem handler.
      m_inhibitSelectedItemChange = true;

      DateTime? selectedDate = this.SelectedDate;

      // With no date, the current item is cleared first; the search below then looks for
      // 0001-01-01, which matches only when that day is among the items.
      if( selectedDate == null )
      {
        this.CalendarItems.MoveCurrentTo( null );
        selectedDate = DateTime.MinValue.Date;
      }

      // The loop does not break, so if several items match, the last one becomes current; if none
      // matches, the current item is left as it is.
      foreach( CalendarItem d in this.CalendarItems.SourceCollection )
      {
        if( d.Date == ( selectedDate.Value.Date ) )
          this.CalendarItems.MoveCurrentTo( d );
      }
      m_inhibitSelectedItemChange = false;
    }

    private void SynchronizeCalendar()
    {
      // Tracks whether the displayed year or month had to change, which decides between a full
      // rebuild and a simple reselection.
      bool dateChanged = false;

      DateTime? selDate = this.SelectedDate;

      // Without a selected date, the calendar shows the current month.
      if( selDate == null )
        selDate = DateTime.Now.Date;

      // Example: SelectedDate 2023-05-10 with 2023-04 displayed leaves the year alone, changes the
      // month to 5, and rebuilds.
      if( !( selDate.Value.Year == this.DisplayedYear ) )
      {
        this.DisplayedYear = selDate.Value.Year;
        dateChanged = true;
      }

      if( !( selDate.Value.Month == this.DisplayedMonth ) )
      {
        this.DisplayedMonth = selDate.Value.Month;
        dateChanged = true;
      }

      // When the month is already shown, only the current item moves, which avoids clearing and
      // refilling the collection.
      if( dateChanged )
      {
        RefreshCalendar();
      }
      else
      {
        //just change the selected item
        this.ChangeSelectedItem();
      }
    }

    private static DateTime GetDateWithDayOffset( DateTime startDate, int numDay )
    {
      // Shifts a date by numDay days and handles a crossing into the adjacent month by hand,
      // wrapping the year at DateTime's limits. Only offsets that land in the same or an adjacent
      // month work; larger ones give a day number the constructor rejects.
      DateTime newDate;
      Calendar cal = CultureInfo.CurrentCulture.Calendar;

      int maxDayInMonth = cal.GetDaysInMonth( startDate.Year, startDate.Month );
      // Example: 2023-01-31 with +1 gives 32, which is more than 31.
      int newTargetDate = startDate.Day + numDay;

      // Forward overflow: 32 - 31 = 1, so the result is 2023-02-01.
      if( newTargetDate > maxDayInMonth )
      {
        int newPosition = newTargetDate - maxDayInMonth;
        int nMonth = startDate.Month + 1;
        int nYear = startDate.Year;
        // December rolls into January of the next year, and year 9999 wraps to 1.
        if( nMonth > cal.GetMonthsInYear( nYear ) ) { nMonth = 1; nYear++; if( nYear > DateTime.MaxValue.Year ) nYear = DateTime.MinValue.Year; }
        newDate = new DateTime( nYear, nMonth, newPosition );
      }
      else if( newTargetDate < 1 )
      {
        // Backward case: 2023-03-01 with -2 gives -1 and selects February.
        int nMonth = startDate.Month - 1;
        int nYear = startDate.Year;
        // January of year 1 wraps to the last month of year 9999.
        if( nMonth < 1 ) { nYear--; if( nYear < DateTime.MinValue.Year ) nYear = DateTime.MaxValue.Year; nMonth = cal.GetMonthsInYear( nYear ); }
        // The previous month's length is needed to count back from its end.
        maxDayInMonth = cal.GetDaysInMonth( nYear, nMonth );
        // Example: 28 + (-1) = 27, so the result is 2023-02-27.
        int newPosition = maxDayInMonth + newTargetDate;
        newDate = new DateTime( nYear, nMonth, newPosition );
      }
      else
      {
        // Staying within the month, the ordinary AddDays is enough.
        newDate = startDate.AddDays( numDay );
      }

      return newDate;
    }

    /// <summary>
    /// A parameterless delegate type to pass SynchronizeCalendar to Dispatcher.BeginInvoke, which
    /// requires a concrete delegate.
    /// </summary>
    private delegate void GenericHandler();

    #region DateTimeTextBox Handlers
    private void AddDateTimeTextBoxHandlers()
    {
      // Does nothing when no part has been stored, so callers can call it without checking.
      if( m_storedDateTimeTextBox != null )
      {
        // The descriptors are taken for ValueRangeTextBox properties as they apply on the
        // DateTimeTextBox type, the part's type.
        DependencyPropertyDescriptor dpd_HasParsingError = DependencyPropertyDescriptor.FromProperty( ValueRangeTextBox.HasParsingErrorProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor dpd_IsValueOutOfRange = DependencyPropertyDescriptor.FromProperty( ValueRangeTextBox.IsValueOutOfRangeProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor dpd_HasValidationError = DependencyPropertyDescriptor.FromProperty( ValueRangeTextBox.HasValidationErrorProperty, typeof( DateTimeTextBox ) );

        // The current values are copied first, so the DatePicker's flags are right before any
        // change is reported.
        this.SetHasParsingError( m_storedDateTimeTextBox.HasParsingError );
        this.SetIsValueOutOfRange( m_storedDateTimeTextBox.IsValueOutOfRange );
        this.SetHasValidationError( m_storedDateTimeTextBox.HasValidationError );

        // The descriptor keeps these handlers, and so this control, referenced until
        // RemoveValueChanged is called, which is why Unloaded and OnApplyTemplate detach them.
        dpd_HasParsingError.AddValueChanged( m_storedDateTimeTextBox, new EventHandler( this.DateTimeTextBox_HasParsingErrorChanged ) );
        dpd_IsValueOutOfRange.AddValueChanged( m_storedDateTimeTextBox, new EventHandler( this.DateTimeTextBox_IsValueOutOfRangeChanged ) );
        dpd_HasValidationError.AddValueChanged( m_storedDateTimeTextBox, new EventHandler( this.DateTimeTextBox_HasValidationErrorChanged ) );
      }
    }

    private void RemoveDateTimeTextBoxHandlers()
    {
      // Does nothing when no handlers are attached, which makes repeated calls harmless.
      if( m_storedDateTimeTextBox != null )
      {
        DependencyPropertyDescriptor dpd_HasParsingError = DependencyPropertyDescriptor.FromProperty( ValueRangeTextBox.HasParsingErrorProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor dpd_IsValueOutOfRange = DependencyPropertyDescriptor.FromProperty( ValueRangeTextBox.IsValueOutOfRangeProperty, typeof( DateTimeTextBox ) );
        DependencyPropertyDescriptor dpd_HasValidationError = DependencyPropertyDescriptor.FromProperty( ValueRangeTextBox.HasValidationErrorProperty, typeof( DateTimeTextBox ) );

        // New delegate instances compare equal to the added ones because target and method match,
        // so removal finds them.
        dpd_HasParsingError.RemoveValueChanged( m_storedDateTimeTextBox, new EventHandler( this.DateTimeTextBox_HasParsingErrorChanged ) );
        dpd_IsValueOutOfRange.RemoveValueChanged( m_storedDateTimeTextBox, new EventHandler( this.DateTimeTextBox_IsValueOutOfRangeChanged ) );
        dpd_HasValidationError.RemoveValueChanged( m_storedDateTimeTextBox, new EventHandler( this.DateTimeTextBox_HasValidationErrorChanged ) );

        // Clearing the field marks that nothing is attached, which lets DatePicker_Loaded attach
        // again later.
        m_storedDateTimeTextBox = null;
      }
    }
    #endregion DateTimeTextBox Handlers

    #endregion Private Methods
  }
}
