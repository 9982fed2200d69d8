namespace RGAMBackupTool.Dialogs
{
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Contract for the menu bar view model.
    /// </summary>
    public interface IMenuBarViewModel : IViewModel
    {
    }
}
