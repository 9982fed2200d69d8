namespace RGAMBackupTool.Dialogs.Restore
{
    using System;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using RGAMBackupTool.ObjectModel;

    /// <summary>
    /// Contract for the restore environment view model; the view keeps its password boxes in step
    /// with the task details through the password events.
    /// </summary>
    public interface IRestoreEnvironmentViewModel : IViewModel
    {
        /// <summary>
        /// Raised when the view should empty its database password box.
        /// </summary>
        event EventHandler ClearDBPasswordField;

        /// <summary>
        /// Raised when the view should fill its database password box from the task details.
        /// </summary>
        event EventHandler UpdateDBPasswordField;

        /// <summary>
        /// Raised when the view should empty its administrator password box.
        /// </summary>
        event EventHandler ClearAdminPasswordField;

        /// <summary>
        /// Raised when the view should fill its administrator password box from the task details.
        /// </summary>
        event EventHandler UpdateAdminPasswordField;

        /// <summary>
        /// Gets the restore task that the page edits.
        /// </summary>
        RestoreTaskInformation TaskDetails { get; }
    }
}
