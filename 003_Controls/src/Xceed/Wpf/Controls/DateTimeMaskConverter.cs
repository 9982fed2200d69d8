namespace Xceed.Wpf.Controls
{
  public enum DateComponent
  {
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
}
