using System.Linq;
using RGAMBackupTool.ToolUtility.ObjectModel;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// interface for backup history service.
    /// </summary>
    public interface IBackupHistoryService
    {
        #region Methods

        /// <summary>
        /// Writes the backup history to XML.
        /// </summary>
        /// <param name="backupHistory">The backup history.</param>
        void WriteBackupHistoryToXml(BackupHistory backupHistory);

        /// <summary>
        /// Reads the backup history from XML.
        /// </summary>
        BackupHistory ReadBackupHistoryFromXml();

        #endregion Methods
    }
}
