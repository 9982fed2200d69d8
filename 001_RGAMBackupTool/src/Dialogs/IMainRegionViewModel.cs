namespace RGAMBackupTool.Dialogs
{
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Contract for the main region view model, which the bootstrapper prepares into the shell.
    /// </summary>
    public interface IMainRegionViewModel : IViewModel
    {
    }
}
