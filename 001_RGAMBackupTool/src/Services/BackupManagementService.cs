/*
 * Converts backup settings between the screen-facing BackupTaskInformation and the persisted
 * BackupTask that the configuration service writes to and reads from XML. Saving copies only the
 * fields that apply to the chosen source and location, encrypts passwords with the encryption
 * helper, and writes -1 for an unlimited file count. Reading reverses these mappings: it infers
 * the backup source and network-path state from the stored values, decrypts passwords, and marks
 * the result as already validated. CreateDefaultTaskInformation produces a blank task with
 * defaults from SetDefault.
 */
namespace RGAMBackupTool.Services
{
    using System;
    using System.Globalization;
    using Microsoft.Practices.Composite.Events;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Services;
    using Qiagen.ApplicationFramework.Internationalization;
    using RGAMBackupTool.ObjectModel;
    using RGAMBackupTool.Resources;
    using RGAMBackupTool.ToolUtility;
    using RGAMBackupTool.ToolUtility.ObjectModel;
    using RGAMBackupTool.ToolUtility.Services;
    using RGAMBackupTool.ToolUtility.Services.Helper;

    /// <summary>
    /// Provides management of the Backup Tool configurations.
    /// </summary>
    public class BackupManagementService : ServiceBase, IBackupManagementService
    {
        /// <summary>
        /// The configuration service to read/write the backup configurations.
        /// </summary>
        private readonly IBackupConfigurationService backupConfigurationService;

        /// <summary>
        /// The encryption helper service to encrypt and decrypt sensitive user data.
        /// </summary>
        private readonly IEncryptionHelperService encryptionHelperService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupManagementService" /> class.
        /// </summary>
        /// <param name="eventAggregator">EventAggregator instance to be used.</param>
        /// <param name="logger">An instance of the QiagenLoggerFacade.</param>
        /// <param name="backupConfigurationService">An instance of the <see cref="IBackupConfigurationService"/>.</param>
        /// <param name="encryptionHelperService">An instance of the <see cref="IEncryptionHelperService"/>.</param>
        public BackupManagementService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger, IBackupConfigurationService backupConfigurationService, IEncryptionHelperService encryptionHelperService)
            : base(eventAggregator, logger)
        {
            // Both collaborators are used by the save and read paths; neither is checked for null
            // here.
            this.backupConfigurationService = backupConfigurationService;
            this.encryptionHelperService = encryptionHelperService;
        }

        /// <summary>
        /// Creates the default backup task information.
        /// </summary>
        /// <returns>The default <see cref="BackupTaskInformation"/>.</returns>
        public BackupTaskInformation CreateDefaultTaskInformation()
        {
            // A fresh object always gets the same defaults, so callers need not reset fields they
            // will not fill.
            BackupTaskInformation taskInformation = new BackupTaskInformation();
            SetDefault(taskInformation);
            return taskInformation;
        }

        /// <summary>
        /// Save the backup tool config details into xml file.
        /// </summary>
        /// <param name="taskInformation">The task information containing the information to save.</param>
        public void SaveBackupSetting(BackupTaskInformation taskInformation)
        {
            // A null argument writes nothing and raises no error.
            if (taskInformation != null)
            {
                BackupTask backupTask = new BackupTask();

                // The task id is built from a label pattern and the instance name with the
                // invariant culture, so it does not vary with the user's locale.
                backupTask.TaskId = StringFormatter.Format(CultureInfo.InvariantCulture, Labels.BackupJob_TaskName, taskInformation.DBInstanceName);
                backupTask.DBInstanceName = taskInformation.DBInstanceName;
                // Tells readers of the XML that the password fields below hold encrypted text.
                backupTask.PasswordsEncrypted = true;
                // For the built-in instance source no credentials are stored; ReadBackupSetting
                // relies on their absence to recognise that source again.
                if (!taskInformation.BackupSource.Equals(Labels.Backup_RGAMInstanceTxt, StringComparison.OrdinalIgnoreCase))
                {
                    backupTask.DBUserName = taskInformation.DBUserName;
                    backupTask.DBPassword = encryptionHelperService.EncryptData(taskInformation.DBPassword);
                }

                // Location credentials are written only for network paths; a local path leaves
                // them unset.
                if (taskInformation.IsNetworkPath)
                {
                    backupTask.BackupLocationDomain = taskInformation.BackupLocationDomain;
                    backupTask.BackupLocationUser = taskInformation.BackupLocationUser;
                    backupTask.BackupLocationPassword = encryptionHelperService.EncryptData(taskInformation.BackupLocationPassword);
                }

                backupTask.BackupName = taskInformation.BackupName;
                backupTask.PathLocation = taskInformation.PathLocation;
                backupTask.MaxBackupFile = taskInformation.MaxBackupFile;
                // A missing limit is stored as -1. For example, null becomes -1 here, and
                // ReadBackupSetting turns -1 back into null.
                if (!backupTask.MaxBackupFile.HasValue)
                {
                    backupTask.MaxBackupFile = -1;
                }

                this.backupConfigurationService.WriteBackupConfigurationToXml(backupTask);
            }
        }

        /// <summary>
        /// Read the backup tool config details from xml file.
        /// </summary>
        /// <returns>Backup Task information.</returns>
        public BackupTaskInformation ReadBackupSetting()
        {
            // Stays null when no configuration can be read, so callers must handle a null result.
            BackupTaskInformation taskInformation = null;

            BackupTask backupTask = this.backupConfigurationService.ReadBackupConfigurationFromXml();

            if (backupTask != null)
            {
                taskInformation = new BackupTaskInformation();

                taskInformation.DBInstanceName = backupTask.DBInstanceName;
                // The built-in source is chosen only when the instance name matches the default
                // server instance and neither user name nor password is stored. A save from that
                // source under a different instance name reads back as a custom database.
                if (taskInformation.DBInstanceName.Equals(ToolUtility.Resources.Labels.DefaultRGAMServerInstance, StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(backupTask.DBUserName) && string.IsNullOrEmpty(backupTask.DBPassword))
                {
                    taskInformation.BackupSource = Labels.Backup_RGAMInstanceTxt;
                }
                else
                {
                    taskInformation.BackupSource = Labels.Backup_CustomDatabaseTxt;
                    taskInformation.DBUserName = backupTask.DBUserName;
                    // Decrypts with the same helper that encrypted the value in SaveBackupSetting.
                    taskInformation.DBPassword = encryptionHelperService.DecryptData(backupTask.DBPassword);
                }

                taskInformation.BackupName = backupTask.BackupName;
                taskInformation.MaxBackupFile = backupTask.MaxBackupFile;

                // The network flag comes from the shape of the stored path, not from a saved flag.
                if (NetworkConnectionHelper.IsNetworkPath(backupTask.PathLocation))
                {
                    // A loaded network location is marked valid and tested, so it counts as
                    // already checked.
                    taskInformation.IsNetworkPath = taskInformation.IsNetworkPathValid = taskInformation.IsNetworkPathTested = true;
                    taskInformation.BackupLocationDomain = backupTask.BackupLocationDomain;
                    taskInformation.BackupLocationUser = backupTask.BackupLocationUser;
                    taskInformation.BackupLocationPassword = encryptionHelperService.DecryptData(backupTask.BackupLocationPassword);
                }

                taskInformation.PathLocation = backupTask.PathLocation;

                // -1 is the marker SaveBackupSetting writes for an unlimited count, so it is
                // mapped back to null. Every other value takes the else branch and is treated as
                // limited.
                if (taskInformation.MaxBackupFile != null && taskInformation.MaxBackupFile == -1)
                {
                    taskInformation.MaxBackupFile = null;
                }
                else
                {
                    taskInformation.IsNumberOfFilesLimited = true;
                }

                // These flags mark the loaded settings as already checked, so the restored task is
                // accepted without entering or testing it again.
                taskInformation.IsPasswordValid = true;
                taskInformation.EnableTestConnection = true;
                taskInformation.IsConnectionCheckSuccessful = true;
                taskInformation.IsValidInput = true;
            }

            return taskInformation;
        }

        /// <summary>
        /// Sets the default parameters of the provided <see cref="BackupTaskInformation"/>.
        /// </summary>
        /// <param name="backupTaskInformation">The backup task information on which the default should be set.</param>
        private static void SetDefault(BackupTaskInformation backupTaskInformation)
        {
            backupTaskInformation.BackupSource = string.Empty;
            backupTaskInformation.PathLocation = string.Empty;
            backupTaskInformation.IsNetworkPath = false;
            backupTaskInformation.IsNetworkPathValid = false;
            backupTaskInformation.BackupName = string.Empty;
            backupTaskInformation.IsNumberOfFilesLimited = false;
            backupTaskInformation.MaxBackupFile = null;
            // The format holds only a time, so ParseExact gives midnight on the current date.
            backupTaskInformation.InitialTime = DateTime.ParseExact("00:00:00", "HH:mm:ss", CultureInfo.InvariantCulture);
            backupTaskInformation.IsDailyTask = true;
        }
    }
}
