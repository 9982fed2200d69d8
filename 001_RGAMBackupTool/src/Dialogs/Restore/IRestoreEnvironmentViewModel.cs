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
        event EventHandler ClearDBPasswordField;

        event EventHandler UpdateDBPasswordField;

        event EventHandler ClearAdminPasswordField;

        event EventHandler UpdateAdminPasswordField;

        RestoreTaskInformation TaskDetails { get; }
    }
}
