/*
 * Registers three environments, Backup, Restore and BackupHistory, in the injected environment
 * registry when Configure is called. Each one is built as a SimpleIconSetApplicationEnvironment
 * with an id, a localized label, a group name, a view model type and three icon URIs from
 * EnvironmentSelectorIconPaths, then added to the registry. EnvironmentSelectorViewModel later
 * reads registered view models back and lists only those whose group is StandardEnvironmentsGroup.
 */
namespace RGAMBackupTool
{
    using Qiagen.ApplicationFramework.Presentation.Environments;
    using RGAMBackupTool.Dialogs.Backup;
    using RGAMBackupTool.Dialogs.BackupHistory;
    using RGAMBackupTool.Dialogs.Restore;
    using RGAMBackupTool.Resources.Icons.Environments;

    /// <summary>
    /// This class contains the initial environment setup of the application.
    /// </summary>
    public class EnvironmentConfigurationProvider : IEnvironmentConfigurationProvider
    {
        /// <summary>
        /// The environment registry.
        /// </summary>
        private readonly IEnvironmentRegistry environmentRegistry;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentConfigurationProvider"/> class.
        /// </summary>
        /// <param name="environmentRegistry">
        /// The environment registry.
        /// </param>
        public EnvironmentConfigurationProvider(IEnvironmentRegistry environmentRegistry)
        {
            // Configure only adds entries to this registry; the provider keeps no other state.
            this.environmentRegistry = environmentRegistry;
        }

        /// <summary>
        /// Configures all registered environments with setting the desired environment id and the displayed environment icon.
        /// </summary>
        public void Configure()
        {
            // The id "Backup" is the key MainRegionViewModel passes to ActivateEnvironmentByKey,
            // so renaming it here means changing that call as well.
            var backupEnvironment = new SimpleIconSetApplicationEnvironment("Backup");
            {
                backupEnvironment.DisplayName = Resources.Labels.EnvironmentSelctor_Backup_Label;
                // This must match the literal StandardEnvironmentsGroup filter in
                // EnvironmentSelectorViewModel, or the environment is left out of its
                // StandardEnvironmentsGroup list.
                backupEnvironment.GroupName = "StandardEnvironmentsGroup";
                // Each environment shows its own view model, the one MainModule pairs with its view.
                backupEnvironment.ViewModelType = typeof(BackupEnvironmentViewModel);

                // Each environment gets one icon per state: active, enabled and disabled, each a
                // relative pack URI held in a static field.
                backupEnvironment.ActiveIconUri = EnvironmentSelectorIconPaths.BackupActiveIconUri;
                backupEnvironment.EnabledIconUri = EnvironmentSelectorIconPaths.BackupEnabledIconUri;
                backupEnvironment.DisabledIconUri = EnvironmentSelectorIconPaths.BackupDisabledIconUri;
            }

            // Every property is set before the environment is added, so the registry receives it
            // fully configured.
            this.environmentRegistry.AddEnvironment(backupEnvironment);

            // Same setup as Backup, with its own id, label, view model type and icons.
            var restoreEnvironment = new SimpleIconSetApplicationEnvironment("Restore");
            {
                restoreEnvironment.DisplayName = Resources.Labels.EnvironmentSelctor_Restore_Label;
                restoreEnvironment.GroupName = "StandardEnvironmentsGroup";
                restoreEnvironment.ViewModelType = typeof(RestoreEnvironmentViewModel);

                restoreEnvironment.ActiveIconUri = EnvironmentSelectorIconPaths.RestoreActiveIconUri;
                restoreEnvironment.EnabledIconUri = EnvironmentSelectorIconPaths.RestoreEnabledIconUri;
                restoreEnvironment.DisabledIconUri = EnvironmentSelectorIconPaths.RestoreDisabledIconUri;
            }

            this.environmentRegistry.AddEnvironment(restoreEnvironment);

            // Same setup again; the id BackupHistory is distinct from the other two.
            var backupHistoryEnvironment = new SimpleIconSetApplicationEnvironment("BackupHistory");
            {
                backupHistoryEnvironment.DisplayName = Resources.Labels.EnvironmentSelector_BackupHistory_Label;
                backupHistoryEnvironment.GroupName = "StandardEnvironmentsGroup";
                backupHistoryEnvironment.ViewModelType = typeof(BackupHistoryEnvironmentViewModel);

                backupHistoryEnvironment.ActiveIconUri = EnvironmentSelectorIconPaths.BackupHistoryActiveIconUri;
                backupHistoryEnvironment.EnabledIconUri = EnvironmentSelectorIconPaths.BackupHistoryEnabledIconUri;
                backupHistoryEnvironment.DisabledIconUri = EnvironmentSelectorIconPaths.BackupHistoryDisabledIconUri;
            }

            // Third and last registration.
            this.environmentRegistry.AddEnvironment(backupHistoryEnvironment);
        }
    }
}
