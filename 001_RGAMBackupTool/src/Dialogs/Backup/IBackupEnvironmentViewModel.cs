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
        /// <summary>
        /// Raised when the view should empty its database password box.
        /// </summary>
        event EventHandler ClearPasswordField;

        /// <summary>
        /// Raised when the view should fill its database password box from the task details.
        /// </summary>
        event EventHandler UpdatePasswordField;

        /// <summary>
        /// Raised when the view should empty its network password box.
        /// </summary>
        event EventHandler ClearNetworkPasswordField;

        /// <summary>
        /// Raised when the view should fill its network password box from the task details.
        /// </summary>
        event EventHandler UpdateNetworkPasswordField;

        /// <summary>
        /// Gets the backup task that the page edits.
        /// </summary>
        BackupTaskInformation TaskDetails { get; }
    }
}
