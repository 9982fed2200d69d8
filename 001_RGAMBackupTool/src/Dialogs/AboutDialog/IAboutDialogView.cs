namespace RGAMBackupTool.Dialogs.AboutDialog
{
    /// <summary>
    /// Marks the about dialog view.
    /// </summary>
    public interface IAboutDialogView
    {
    }
}
