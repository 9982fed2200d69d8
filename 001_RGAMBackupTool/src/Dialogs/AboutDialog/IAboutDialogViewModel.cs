/*
 * Contract for a view model that shows an about dialog through Show.
 */
using Qiagen.ApplicationFramework.Presentation.MVVM;

namespace RGAMBackupTool.Dialogs.AboutDialog
{
    public interface IAboutDialogViewModel 
    {
        void Show();
    }
}
