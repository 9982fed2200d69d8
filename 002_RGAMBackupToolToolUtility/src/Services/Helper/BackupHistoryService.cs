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
        #region fields

        private readonly IXmlHelperService _xmlHelperService;
        private readonly IPathResolver _pathResolver;

        #endregion fields

        #region constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupHistoryService" /> class.
        /// </summary>
        public BackupHistoryService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger,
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

        #endregion public methods

        #region private methods

        private string HistoryFilePath
        {
            get { return Path.Combine(_pathResolver.BackupHistoryFolderPath, _pathResolver.BackupHistoryFileName); }
        }

        #endregion private methods
    }
}
