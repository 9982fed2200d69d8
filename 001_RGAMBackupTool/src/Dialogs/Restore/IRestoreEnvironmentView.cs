namespace RGAMBackupTool.Dialogs.Restore
{
    /// <summary>
    /// Marks the restore environment view.
    /// </summary>
    public interface IRestoreEnvironmentView
    {
    }
}
