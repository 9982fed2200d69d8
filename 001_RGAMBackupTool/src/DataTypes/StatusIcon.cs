using Qiagen.ApplicationFramework.Internationalization;
using RGAMBackupTool.Resources;

namespace RGAMBackupTool.DataTypes
{
    /// <summary>
    /// Defines the list of possible icons that could be displayed
    /// </summary>
    public enum StatusIcon
    {
        /// <summary>
        /// denotes no icons to be displayed
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_None", typeof(Messages))]
        None,

        /// <summary>
        /// denotes if Batckup Job Successful
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_BackupJobSuccessFileExist", typeof(Messages))]
        BackupJobSuccessFileExist,

        /// <summary>
        /// denotes if Restore Job Successful
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_RestoreJobSuccess", typeof(Messages))]
        RestoreJobSuccess,

        /// <summary>
        /// denotes if Batckup Job Successful
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_BackupJobSuccessFileNotExist", typeof(Messages))]
        BackupJobSuccessFileNotExist,

        /// <summary>
        /// denotes if Batckup Job Failed
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_BackupJobFailed", typeof(Messages))]
        BackupJobFailed,

        /// <summary>
        /// denotes if Restore Job Failed
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_RestoreJobFailed", typeof(Messages))]
        RestoreJobFailed,

        /// <summary>
        /// denotes if checking if file exist
        /// </summary>
        [EnumDisplayName("Enum_StatusIcon_CheckingIfFileExist", typeof(Messages))]
        CheckingIfFileExist,
    }
}
