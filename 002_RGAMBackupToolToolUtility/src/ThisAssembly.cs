internal sealed class ThisAssembly {
    internal const string Title = "RGAMBackupTool.ToolUtility";
    internal const string Version = "1.0.0.0";
    internal const string InformationalVersion = "1.0.0.5";
    internal const string FileVersion = "1.0.0.57582";
    internal const string Company = "RALSATRA GmbH, Sampletown";
    internal const string Product = "RGAM Database Backup Tool";
    internal const string Copyright = "Copyright © 2016 RALSATRA GmbH, Sampletown";
    internal const string InformationalVersionDirty = "";
    internal const string GitCommit = "";
    internal const string GitBranch = "";
    internal const string GitInfo = "";
    internal const string Timestamp = "Thu Apr 20 09:47:06 CEST 2017";
    internal const string BuildNumber = "18";
    internal const string BuildDate = "2017/04/18 12:39:45";
    internal const string SvnRevision = "57582";

    /// <summary>
    /// The private constructor keeps the type from being instantiated, so it serves only as a
    /// holder for the constants above.
    /// </summary>
    private ThisAssembly() {}
}
