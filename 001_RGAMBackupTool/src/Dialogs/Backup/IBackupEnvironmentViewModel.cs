namespace RGAMBackupTool.Dialogs.Backup
{
    using System;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using RGAMBackupTool.ObjectModel;

    /// <summary>
    /// Contract for the backup environment view model; the view keeps its password boxes in step
    /// with the task details through the password events.
    /// </summary>
    public interface IBackupEnvironmentViewModel : IViewModel
    {
        event EventHandler ClearPasswordField;

        event EventHandler UpdatePasswordField;

        event EventHandler ClearNetworkPasswordField;

        event EventHandler UpdateNetworkPasswordField;

        BackupTaskInformation TaskDetails { get; }
    }
}
