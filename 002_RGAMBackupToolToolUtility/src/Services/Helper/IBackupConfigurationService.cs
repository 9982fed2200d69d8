using System.Linq;
using RGAMBackupTool.ToolUtility.ObjectModel;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// interface for backup configuration service.
    /// </summary>
    public interface IBackupConfigurationService
    {
        #region Methods

        /// <summary>
        /// Writes the backup configuration to XML.
        /// </summary>
        /// <param name="backupTask">The backup task.</param>
        void WriteBackupConfigurationToXml(BackupTask backupTask);

        /// <summary>
        /// Reads the backup configuration from XML.
        /// </summary>
        BackupTask ReadBackupConfigurationFromXml();

        #endregion Methods
    }
}
