/*
 * Read-only locations the tool uses: notification, backup history and backup configuration files
 * each have a folder and a file name, while the backup tool and database service tool each have
 * one file path.
 */
namespace RGAMBackupTool.ToolUtility.ObjectModel
{
    public interface IPathResolver
    {
        #region Path Information

        string NotificationFolderPath { get; }

        string NotificationFileName { get; }

        string BackupToolFilePath { get; }

        string DBServiceToolFilePath { get; }

        string BackupHistoryFolderPath { get; }

        string BackupHistoryFileName { get; }

        string BackupConfigurationFolderPath { get; }

        string BackupConfigurationFileName { get; }

        #endregion Path Information
    }
}
