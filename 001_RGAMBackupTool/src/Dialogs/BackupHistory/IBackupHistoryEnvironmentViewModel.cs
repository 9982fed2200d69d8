namespace RGAMBackupTool.Dialogs.BackupHistory
{
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Contract for the view model of the backup history environment.
    /// </summary>
    public interface IBackupHistoryEnvironmentViewModel : IViewModel
    {
    }
}
