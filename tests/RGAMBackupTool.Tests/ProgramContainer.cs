/*
 * Builds a Unity container that registers the same services and view models the program does, with
 * one shared double object behind every framework dialog interface. The assembly attribute turns
 * off parallel test runs, which keeps tests that write the program's shared data files from
 * running at the same time. Delete removes a single file so tests can leave a clean state behind.
 */
using System.IO;
using Qiagen.ApplicationFramework.Presentation;
using Qiagen.ApplicationFramework.Presentation.Dialogs;
using Qiagen.ApplicationFramework.Presentation.Dialogs.Files;
using Qiagen.ApplicationFramework.Presentation.Dialogs.Progress;
using RGAMBackupTool.Dialogs;
using RGAMBackupTool.Dialogs.AboutDialog;
using RGAMBackupTool.Dialogs.Backup;
using RGAMBackupTool.Dialogs.BackupHistory;
using RGAMBackupTool.Dialogs.Restore;
using RGAMBackupTool.Services;
using RGAMBackupTool.Services.Helper;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using RGAMBackupTool.Utility.TaskScheduler;
using Unity;
using Unity.Lifetime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RGAMBackupTool.Tests
{
    /// <summary>
    /// The container the way the program fills it: the framework's services as the bootstrapper
    /// registers them, the bootstrapper's own, then MainModule's view models and services (its views
    /// are WPF controls, which Mono cannot load). The framework's dialogs, which open WPF windows,
    /// are the tests' doubles.
    /// </summary>
    public static class ProgramContainer
    {
        /// <summary>
        /// Each call returns a new container. RegisterType without a lifetime manager is transient
        /// in Unity, so every Resolve of these interfaces builds a new object.
        /// </summary>
        public static IUnityContainer Create()
        {
            var container = new UnityContainer();
            // Framework services go in first. Should they register any of the dialog interfaces,
            // the instance registrations at the end replace them, because Unity keeps the last
            // default registration for a type.
            FrameworkServices.Register(container);
            container.RegisterType<IEnvironmentConfigurationProvider, EnvironmentConfigurationProvider>();

            // The view models are registered by interface, so the tests resolve them exactly as
            // the program's own code would and then cast to the concrete type where they need
            // members outside the interface.
            container.RegisterType<IMainRegionViewModel, MainRegionViewModel>();
            container.RegisterType<IMenuBarViewModel, MenuBarViewModel>();
            container.RegisterType<IStatusBarViewModel, StatusBarViewModel>();
            container.RegisterType<IEnvironmentSelectorViewModel, EnvironmentSelectorViewModel>();
            container.RegisterType<IAboutDialogViewModel, AboutDialogViewModel>();
            container.RegisterType<IBackupEnvironmentViewModel, BackupEnvironmentViewModel>();
            container.RegisterType<IRestoreEnvironmentViewModel, RestoreEnvironmentViewModel>();
            container.RegisterType<IBackupHistoryEnvironmentViewModel, BackupHistoryEnvironmentViewModel>();

            // Every service the view models depend on is registered here. Resolving a view model
            // fails with a ResolutionFailedException if any constructor dependency down the chain
            // is left out.
            container.RegisterType<IBackupManagementService, BackupManagementService>();
            container.RegisterType<IBackupInputValidator, BackupInputValidator>();
            container.RegisterType<IRestoreInputValidator, RestoreInputValidator>();
            container.RegisterType<IDBServiceToolExecutionService, DBServiceToolExecutionService>();
            container.RegisterType<ITaskServiceWrapper, TaskServiceWrapper>();
            container.RegisterType<ITaskSchedulerWrapper, TaskSchedulerWrapper>();
            container.RegisterType<IXmlHelperService, XmlHelperService>();
            container.RegisterType<ILogHelperService, LogHelperService>();
            container.RegisterType<IPathResolver, PathResolver>();
            container.RegisterType<IBackupHistoryService, BackupHistoryService>();
            container.RegisterType<IBackupConfigurationService, BackupConfigurationService>();
            container.RegisterType<ISqlConnectionService, SqlConnectionService>();
            container.RegisterType<IBackupProcessService, BackupProcessService>();
            container.RegisterType<IRestoreProcessService, RestoreProcessService>();
            container.RegisterType<IEncryptionHelperService, EncryptionHelperService>();
            container.RegisterType<IMessageHelperService, MessageHelperService>();

            // ContainerControlledLifetimeManager makes the container hold one DialogDoubles for
            // its whole life. A test that resolves DialogDoubles therefore gets the same object
            // the services received for each dialog interface.
            container.RegisterInstance(new DialogDoubles(), new ContainerControlledLifetimeManager());
            // Resolving the instance back gives the registered object, which is then registered
            // again under each dialog interface so all six resolve to it.
            var dialogs = container.Resolve<DialogDoubles>();
            container.RegisterInstance<IBusyDialogViewModel>(dialogs);
            container.RegisterInstance<IErrorDialogViewModel>(dialogs);
            container.RegisterInstance<IInformationDialogViewModel>(dialogs);
            container.RegisterInstance<IConfirmationDialogViewModel>(dialogs);
            container.RegisterInstance<ISaveFileDialogViewModel>(dialogs);
            container.RegisterInstance<IOpenFileDialogViewModel>(dialogs);
            return container;
        }

        /// <summary>Removes a file the test wrote into the program's data folders.</summary>
        public static void Delete(string folder, string fileName)
        {
            // File.Delete does nothing if the file is absent, but it throws
            // DirectoryNotFoundException if the folder itself is missing.
            File.Delete(Path.Combine(folder, fileName));
        }
    }
}
