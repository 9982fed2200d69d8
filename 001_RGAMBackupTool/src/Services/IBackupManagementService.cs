using Qiagen.ApplicationFramework.Presentation.Commands;
using RGAMBackupTool.ObjectModel;
using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Services
{
    /// <summary>
    /// IBackupManagementService for providing backup management service methods
    /// </summary>
    public interface IBackupManagementService
    {
        /// <summary>
        /// Builds task information holding default backup settings, used when no saved setting is
        /// available to start from. Callers can then adjust it and pass it to SaveBackupSetting.
        /// </summary>
        BackupTaskInformation CreateDefaultTaskInformation();
        /// <summary>
        /// Method to save backup settings
        /// </summary>
        /// <param name="taskInformation">The taskInformation</param>
        void SaveBackupSetting(BackupTaskInformation taskInformation);
        /// <summary>
        /// Read the backup settings.
        /// </summary>
        /// <returns>The information of the backup task</returns>
        BackupTaskInformation ReadBackupSetting();
    }
}
