using System.IO;

using Microsoft.Practices.Composite.Events;

using Qiagen.ApplicationFramework.Foundation.Logging;
using Qiagen.ApplicationFramework.Foundation.Services;

using RGAMBackupTool.ToolUtility.ObjectModel;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// Keeps the backup and restore jobs in the signed history XML file that the path resolver names.
    /// </summary>
    public class BackupHistoryService : ServiceBase, IBackupHistoryService
    {
        private readonly IXmlHelperService _xmlHelperService;
        private readonly IPathResolver _pathResolver;

        public BackupHistoryService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger,
                                    IXmlHelperService xmlHelperService,
                                    IPathResolver pathResolver)
            : base(eventAggregator, logger)
        {
            _xmlHelperService = xmlHelperService;
            _pathResolver = pathResolver;
        }

        /// <summary>
        /// Writes the whole history over the history file.
        /// </summary>
        public void WriteBackupHistoryToXml(BackupHistory backupHistory)
        {
            Directory.CreateDirectory(_pathResolver.BackupHistoryFolderPath);
            _xmlHelperService.SerializeToXmlFile(backupHistory, HistoryFilePath, true, true);
        }

        /// <summary>
        /// Reads the history; an empty history when no job has been written yet.
        /// </summary>
        public BackupHistory ReadBackupHistoryFromXml()
        {
            if (!File.Exists(HistoryFilePath))
            {
                return new BackupHistory();
            }

            return _xmlHelperService.DeserializeFromXmlFile<BackupHistory>(HistoryFilePath, false, false);
        }

        private string HistoryFilePath
        {
            get { return Path.Combine(_pathResolver.BackupHistoryFolderPath, _pathResolver.BackupHistoryFileName); }
        }
    }
}
