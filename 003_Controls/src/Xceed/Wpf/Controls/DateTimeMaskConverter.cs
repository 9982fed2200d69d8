using System;
using System.Globalization;

namespace Xceed.Wpf.Controls
{
  public enum DateComponent
  {
    Unknown = -1,
    Year,
    Month,
    Day,
  }

  public enum DateTimeMaskMode
  {
    Custom,
    ShortDate,
    ShortDateAndShortTime,
    ShortDateAndLongTime,
    ShortTime,
    LongTime,
  }

  /// <summary>
  /// Internal counterpart of DateComponent, adding Separator and Unknown so that mask positions
  /// that are not date parts can still be classed.
  /// </summary>
  internal enum InternalDateComponent
  {
    Year,
    Month,
    Day,
    Separator,
    Unknown,
  }

  public enum AutoSelectBehavior
  {
    Never,
    OnFocus,
  }

  /// <summary>
  /// Turns a date into the text of a date mask and back: the mask is the culture's date and time
  /// pattern that the mask mode names, or the custom format specifier.
  /// </summary>
  public static class DateTimeMaskConverter
  {
    public static string GetFormatSpecifier( DateTimeMaskMode mode, IFormatProvider formatProvider, string customFormatSpecifier )
    {
      DateTimeFormatInfo info = DateTimeFormatInfo.GetInstance( formatProvider );
      switch( mode )
      {
        case DateTimeMaskMode.Custom:
          return string.IsNullOrEmpty( customFormatSpecifier ) ? info.ShortDatePattern : customFormatSpecifier;
        case DateTimeMaskMode.ShortDateAndShortTime:
          return info.ShortDatePattern + " " + info.ShortTimePattern;
        case DateTimeMaskMode.ShortDateAndLongTime:
          return info.ShortDatePattern + " " + info.LongTimePattern;
        case DateTimeMaskMode.ShortTime:
          return info.ShortTimePattern;
        case DateTimeMaskMode.LongTime:
          return info.LongTimePattern;
        default:
          return info.ShortDatePattern;
      }
    }

    public static string Format( DateTime? value, string formatSpecifier, IFormatProvider formatProvider )
    {
      return value.HasValue ? value.Value.ToString( formatSpecifier, formatProvider ) : string.Empty;
    }

    /// <summary>
    /// An empty text is no date; any other text must match the mask.
    /// </summary>
    public static bool TryParse( string text, string formatSpecifier, IFormatProvider formatProvider, out DateTime? value )
    {
      value = null;
      if( string.IsNullOrWhiteSpace( text ) )
        return true;

      DateTime parsed;
      if( !DateTime.TryParseExact( text.Trim(), formatSpecifier, formatProvider, DateTimeStyles.None, out parsed ) )
        return false;

      value = parsed;
      return true;
    }
  }
}
