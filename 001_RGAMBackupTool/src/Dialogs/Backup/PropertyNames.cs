namespace RGAMBackupTool.Dialogs.Backup
{
    /// <summary>
    /// Names of the properties of the backup environment view model and of its task details, as
    /// their change notifications carry them.
    /// </summary>
    internal static class PropertyNames
    {
        internal const string TaskDetails = "TaskDetails";
        internal const string Messages = "Messages";
        internal const string BackupSource = "BackupSource";
        internal const string DBInstanceName = "DBInstanceName";
        internal const string DBUserName = "DBUserName";
        internal const string DBPassword = "DBPassword";
        internal const string PathLocation = "PathLocation";
        internal const string BackupLocationDomain = "BackupLocationDomain";
        internal const string BackupLocationUserName = "BackupLocationUser";
        internal const string BackupLocationPassword = "BackupLocationPassword";
        internal const string IsWeeklyTask = "IsWeeklyTask";
        internal const string IsMonthlyTask = "IsMonthlyTask";
    }
}
