/// <summary>
/// Holds the assembly's version constants; the design full name repeats both version and token, so
/// any change to either must update it too.
/// </summary>
internal static class _XceedVersionInfo
{
  public const string BaseVersion = "4.4";
  public const string Version = "4.4.0.0";
  public const string PublicKeyToken = "99b264bdf337e7ac";
  public const string DesignFullName = "Xceed.Wpf.Controls.v4.4,Version=4.4.0.0,Culture=neutral,PublicKeyToken=99b264bdf337e7ac";
}

internal static class _XceedVersionInfoCommon
{
  public const string Build = ".*";
}
