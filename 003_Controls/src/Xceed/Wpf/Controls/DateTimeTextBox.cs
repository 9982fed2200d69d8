/*
 * Two text boxes build on AutoSelectTextBox. The abstract base keeps three read-only error flags.
 * The date box converts between its Text and its nullable DateTime Value through
 * DateTimeMaskConverter, using a format specifier derived from the mask mode, format provider and
 * custom specifier. A change to Value or to any of those three settings rewrites the text. User
 * edits are filtered in OnPreviewTextInput, then parsed in OnTextChanged into either Value or a
 * parse error. Two flags stop each direction from triggering the other, so the text being typed is
 * not rewritten.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Controls
{
  /// <summary>
  /// A text box whose text is a value that must parse; it reports a text that does not parse and
  /// a value outside its range.
  /// </summary>
  public abstract class ValueRangeTextBox : AutoSelectTextBox
  {
    /// <summary>
    /// The key is private, so only this class and derived types can change the flag, through the
    /// protected setters. Its change callback recomputes HasValidationError.
    /// </summary>
    private static readonly DependencyPropertyKey HasParsingErrorPropertyKey = DependencyProperty.RegisterReadOnly( "HasParsingError", typeof( bool ),
      typeof( ValueRangeTextBox ), new UIPropertyMetadata( false, OnErrorChanged ) );
    public static readonly DependencyProperty HasParsingErrorProperty = HasParsingErrorPropertyKey.DependencyProperty;

    private static readonly DependencyPropertyKey IsValueOutOfRangePropertyKey = DependencyProperty.RegisterReadOnly( "IsValueOutOfRange", typeof( bool ),
      typeof( ValueRangeTextBox ), new UIPropertyMetadata( false, OnErrorChanged ) );
    public static readonly DependencyProperty IsValueOutOfRangeProperty = IsValueOutOfRangePropertyKey.DependencyProperty;

    /// <summary>
    /// This flag has no change callback and no public or protected setter; only OnErrorChanged
    /// writes it.
    /// </summary>
    private static readonly DependencyPropertyKey HasValidationErrorPropertyKey = DependencyProperty.RegisterReadOnly( "HasValidationError", typeof( bool ),
      typeof( ValueRangeTextBox ), new UIPropertyMetadata( false ) );
    public static readonly DependencyProperty HasValidationErrorProperty = HasValidationErrorPropertyKey.DependencyProperty;

    public bool HasParsingError
    {
      get
      {
        return (bool)GetValue( HasParsingErrorProperty );
      }
      protected set
      {
        SetValue( HasParsingErrorPropertyKey, value );
      }
    }

    public bool IsValueOutOfRange
    {
      get
      {
        return (bool)GetValue( IsValueOutOfRangeProperty );
      }
      protected set
      {
        SetValue( IsValueOutOfRangePropertyKey, value );
      }
    }

    public bool HasValidationError
    {
      get
      {
        return (bool)GetValue( HasValidationErrorProperty );
      }
    }

    private static void OnErrorChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      ValueRangeTextBox textBox = (ValueRangeTextBox)sender;
      // The flag is the OR of the other two. For example, a parse error with the value in range
      // gives true, and it returns to false only once both are cleared.
      textBox.SetValue( HasValidationErrorPropertyKey, textBox.HasParsingError || textBox.IsValueOutOfRange );
    }
  }

  /// <summary>
  /// A date text box masked by the date pattern of its mask mode: only digits and the mask's own
  /// characters can be typed, the caret steps over the separators between the date parts, and the
  /// text is turned into Value as it changes.
  /// </summary>
  public class DateTimeTextBox : ValueRangeTextBox
  {
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register( "Value", typeof( DateTime? ), typeof( DateTimeTextBox ),
      new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnMaskOrValueChanged ) );

    public static readonly DependencyProperty DateTimeMaskModeProperty = DatePicker.DateTimeMaskModeProperty.AddOwner( typeof( DateTimeTextBox ),
      new FrameworkPropertyMetadata( DateTimeMaskMode.ShortDate, OnMaskOrValueChanged ) );

    public static readonly DependencyProperty FormatProviderProperty = DatePicker.FormatProviderProperty.AddOwner( typeof( DateTimeTextBox ),
      new FrameworkPropertyMetadata( null, OnMaskOrValueChanged ) );

    public static readonly DependencyProperty CustomFormatSpecifierProperty = DatePicker.CustomFormatSpecifierProperty.AddOwner( typeof( DateTimeTextBox ),
      new FrameworkPropertyMetadata( null, OnMaskOrValueChanged ) );

    /// <summary>
    /// Set while UpdateText writes Text, so OnTextChanged does not parse text the code itself
    /// produced.
    /// </summary>
    private bool m_updatingText;
    /// <summary>
    /// Set while OnTextChanged writes Value, so the value change does not rewrite the text the user
    /// is still typing.
    /// </summary>
    private bool m_updatingValue;

    public DateTimeTextBox()
    {
      this.UpdateText();
    }

    public DateTime? Value
    {
      get
      {
        return (DateTime?)GetValue( ValueProperty );
      }
      set
      {
        SetValue( ValueProperty, value );
      }
    }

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

    private string FormatSpecifier
    {
      get
      {
        // Recomputed on every read from the three settings; OnPreviewTextInput reads it once per
        // typed character.
        return DateTimeMaskConverter.GetFormatSpecifier( this.DateTimeMaskMode, this.FormatProvider, this.CustomFormatSpecifier );
      }
    }

    private static void OnMaskOrValueChanged( DependencyObject sender, DependencyPropertyChangedEventArgs e )
    {
      DateTimeTextBox textBox = (DateTimeTextBox)sender;
      if( !textBox.m_updatingValue )
        textBox.UpdateText();
    }

    private void UpdateText()
    {
      m_updatingText = true;
      try
      {
        this.Text = DateTimeMaskConverter.Format( this.Value, this.FormatSpecifier, this.FormatProvider );
        // Text produced by formatting is taken as valid, so the parse error is cleared without
        // parsing it.
        this.HasParsingError = false;
      }
      finally
      {
        m_updatingText = false;
      }
    }

    protected override void OnPreviewTextInput( TextCompositionEventArgs e )
    {
      // Only digits and the characters the mask itself holds (separators, letters of month names)
      // can be typed.
      foreach( char c in e.Text )
      {
        // Any letter also passes, even one absent from the mask. A single rejected character, such
        // as '#' in "1#", marks the whole input handled and drops it.
        if( !char.IsDigit( c ) && this.FormatSpecifier.IndexOf( c ) < 0 && !char.IsLetter( c ) )
        {
          e.Handled = true;
          return;
        }
      }

      base.OnPreviewTextInput( e );
    }

    protected override void OnTextChanged( TextChangedEventArgs e )
    {
      base.OnTextChanged( e );

      if( m_updatingText )
        return;

      this.SkipSeparator();

      DateTime? value;
      // On failure Value keeps its previous date; only the error flag changes.
      if( !DateTimeMaskConverter.TryParse( this.Text, this.FormatSpecifier, this.FormatProvider, out value ) )
      {
        this.HasParsingError = true;
        return;
      }

      this.HasParsingError = false;
      m_updatingValue = true;
      try
      {
        this.Value = value;
      }
      finally
      {
        m_updatingValue = false;
      }
    }

    /// <summary>
    /// Moves the caret past a separator that follows it, onto the next date part.
    /// </summary>
    private void SkipSeparator()
    {
      int caret = this.CaretIndex;
      // Runs before every parse of user text. In "12/05" with the caret at 2, the character before
      // is the digit '2' and the one after is '/', so the caret moves to 3, the start of the
      // month. At the start or end of the text, or before a letter, the caret stays put.
      if( caret > 0 && caret < this.Text.Length && char.IsDigit( this.Text[ caret - 1 ] ) && !char.IsLetterOrDigit( this.Text[ caret ] ) )
        this.CaretIndex = caret + 1;
    }
  }
}
