namespace RGAMBackupTool.ToolUtility.ObjectModel
{
    using System;
    using System.IO;
    using System.Reflection;

    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;

    using ToolUtility.Resources;

    /// <summary>
    /// Indicates the path resolver to resolve paths.
    /// </summary>
    public class PathResolver : IPathResolver
    {
        /// <summary>
        /// Gets the notification folder path.
        /// </summary>
        /// <value>The notification folder path.</value>
        public string NotificationFolderPath
        {
            get
            {
                // Data lives under the machine-wide common application data folder, shared by all
                // users, so the service and the UI resolve the same path whatever account runs
                // them. The notification, history and configuration folders differ only in the
                // last segment.
                return Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        Labels.ApplicationFolderName,
                        Labels.DataFolderName,
                        Labels.RepositoryFolder);
            }
        }

        /// <summary>
        /// Gets the name of the notification file.
        /// </summary>
        /// <value>The name of the notification FileName.</value>
        public string NotificationFileName
        {
            get { return Labels.Notify_NotificationFileName; }
        }

        /// <summary>
        /// Gets the backup tool file path.
        /// </summary>
        /// <value>The backup tool file path.</value>
        [QiagenExcludeFromCodeCoverage("Excluded from code coverage as it does not contain any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public string BackupToolFilePath
        {
            get
            {
                // The executable is looked up beside the entry assembly, not this library.
                // GetEntryAssembly returns null when called from unmanaged hosts or some test
                // runners, so this throws there.
                return Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName, Labels.BackupToolFileName);
            }
        }

        /// <summary>
        /// Gets the database service tool file path.
        /// </summary>
        /// <value>The database service tool file path.</value>
        [QiagenExcludeFromCodeCoverage("Excluded from code coverage as it does not contain any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public string DBServiceToolFilePath
        {
            get
            {
                // Same rule as the backup tool path: both executables must ship in the folder of
                // the process that started.
                return Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName, Labels.DBServiceToolFileName);
            }
        }

        /// <summary>
        /// Gets the backup history folder path.
        /// </summary>
        /// <value>The backup history folder path.</value>
        public string BackupHistoryFolderPath
        {
            get
            {
                // The history file sits in its own subfolder of the shared data folder. Combine
                // this with BackupHistoryFileName to get the full file path.
                return Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        Labels.ApplicationFolderName,
                        Labels.DataFolderName,
                        Labels.BackupToolFolderName);
            }
        }

        /// <summary>
        /// Gets the name of the backup history FileName.
        /// </summary>
        /// <value>The name of the backup history FileName.</value>
        public string BackupHistoryFileName
        {
            get { return Labels.BackupHistoryFileName; }
        }

        /// <summary>
        /// Gets the backup configuration folder path.
        /// </summary>
        /// <value>The backup configuration folder path.</value>
        public string BackupConfigurationFolderPath
        {
            get
            {
                // Configuration gets its own subfolder, so a change to any one of these labels
                // moves only that file, and existing data at the old path is no longer found.
                return Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        Labels.ApplicationFolderName,
                        Labels.DataFolderName,
                        Labels.BackupConfigurationFolderName);
            }
        }

        /// <summary>
        /// Gets the name of the backup configuration FileName.
        /// </summary>
        /// <value>The name of the backup configuration FileName.</value>
        public string BackupConfigurationFileName
        {
            get { return Labels.BackupConfigFileName; }
        }
    }
}
