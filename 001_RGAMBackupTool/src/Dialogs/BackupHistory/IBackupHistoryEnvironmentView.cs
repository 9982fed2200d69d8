namespace RGAMBackupTool.Dialogs.BackupHistory
{
    /// <summary>
    /// Marks the backup history environment view.
    /// </summary>
    public interface IBackupHistoryEnvironmentView
    {
    }
}
