using System.IO;

using Microsoft.Practices.Composite.Events;

using Qiagen.ApplicationFramework.Foundation.Logging;
using Qiagen.ApplicationFramework.Foundation.Services;

using RGAMBackupTool.ToolUtility.ObjectModel;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// Keeps the backup task in the signed configuration XML file that the path resolver names.
    /// </summary>
    public class BackupConfigurationService : ServiceBase, IBackupConfigurationService
    {
        #region fields

        private readonly IXmlHelperService _xmlHelperService;
        private readonly IPathResolver _pathResolver;

        #endregion fields

        #region constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupConfigurationService" /> class.
        /// </summary>
        public BackupConfigurationService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger,
                                          IXmlHelperService xmlHelperService,
                                          IPathResolver pathResolver)
            : base(eventAggregator, logger)
        {
            _xmlHelperService = xmlHelperService;
            _pathResolver = pathResolver;
        }

        #endregion constructor(s)

        #region public methods

        /// <summary>
        /// Writes the backup task, wrapped in its job configuration, over the configuration file.
        /// </summary>
        public void WriteBackupConfigurationToXml(BackupTask backupTask)
        {
            Directory.CreateDirectory(_pathResolver.BackupConfigurationFolderPath);
            _xmlHelperService.SerializeToXmlFile(new JobConfigurationDetails { BackupTask = backupTask }, ConfigurationFilePath, true, true);
        }

        /// <summary>
        /// Reads the backup task; null when no configuration has been saved.
        /// </summary>
        public BackupTask ReadBackupConfigurationFromXml()
        {
            if (!File.Exists(ConfigurationFilePath))
            {
                return null;
            }

            return _xmlHelperService.DeserializeFromXmlFile<JobConfigurationDetails>(ConfigurationFilePath, false, false).BackupTask;
        }

        #endregion public methods

        #region private methods

        private string ConfigurationFilePath
        {
            get { return Path.Combine(_pathResolver.BackupConfigurationFolderPath, _pathResolver.BackupConfigurationFileName); }
        }

        #endregion private methods
    }
}
