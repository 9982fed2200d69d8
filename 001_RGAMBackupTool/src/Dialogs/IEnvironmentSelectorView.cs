namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// Marks the environment selector view.
    /// </summary>
    public interface IEnvironmentSelectorView
    {
    }
}
