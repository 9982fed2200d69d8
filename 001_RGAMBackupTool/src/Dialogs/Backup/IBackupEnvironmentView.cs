namespace RGAMBackupTool.Dialogs.Backup
{
    /// <summary>
    /// Marks the backup environment view.
    /// </summary>
    public interface IBackupEnvironmentView
    {
    }
}
