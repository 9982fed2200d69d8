namespace RGAMBackupTool.Dialogs
{
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Contract for the status bar view model.
    /// </summary>
    public interface IStatusBarViewModel : IViewModel
    {
    }
}
