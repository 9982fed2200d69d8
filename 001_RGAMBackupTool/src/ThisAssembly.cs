/// <summary>
/// Build metadata held as constants; as const fields these values are compiled into every place
/// that uses them.
/// </summary>
internal sealed class ThisAssembly
{
    internal const string Title = "RGAMBackupTool";
    internal const string AssemblyVersion = "1.0.0.0";
    internal const string FileVersion = "1.0.0.5";
    /// <summary>
    /// The informational version ends with the same number as Revision, which ties the build to the
    /// source revision it was made from.
    /// </summary>
    internal const string InformationalVersion = "1.0.0.57582";
    internal const string Company = "Example Company GmbH";
    internal const string Product = "RGAM Database Backup Tool";
    internal const string Copyright = "Copyright © 2016 Example Company GmbH";
    internal const string Trademark = "";
    internal const string Description = "";
    internal const string Configuration = "";
    internal const string Culture = "";
    internal const string BuildTimestamp = "Thu Apr 20 09:47:06 CEST 2017";
    internal const string BuildNumber = "18";
    internal const string RevisionDate = "2017/04/18 12:39:45";
    internal const string Revision = "57582";

    /// <summary>
    /// The private constructor keeps this holder of constants from being created.
    /// </summary>
    private ThisAssembly()
    {
    }
}
