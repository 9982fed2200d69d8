namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// Marks the menu bar view.
    /// </summary>
    public interface IMenuBarView
    {
    }
}
