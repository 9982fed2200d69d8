using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using System;

namespace RGAMBackupTool
{
    /// <summary>
    /// Environment keys
    /// </summary>
    public static class EnvironmentKeys
    {
        /// <summary>
        /// Backup
        /// </summary>
        public const string Backup = "Backup";
        
        /// <summary>
        /// Restore
        /// </summary>
        public const string Restore = "Restore";

        /// <summary>
        /// BackupHistory
        /// </summary>
        public const string BackupHistory = "BackupHistory";
    }
}
