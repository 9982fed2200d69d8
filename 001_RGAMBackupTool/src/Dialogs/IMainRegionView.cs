namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// Marks the main region view.
    /// </summary>
    public interface IMainRegionView
    {
    }
}
