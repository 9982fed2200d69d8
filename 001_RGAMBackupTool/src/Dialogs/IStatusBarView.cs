namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// Marks the status bar view.
    /// </summary>
    public interface IStatusBarView
    {
    }
}
