using System;

namespace RGAMBackupTool.DataTypes
{
    /// <summary>
    /// Enum for different commands available to execute in application
    /// </summary>
    public enum CommandMode
    {
        /// <summary>
        /// Test connection to server
        /// </summary>
        TestConnection,

        /// <summary>
        /// Test network path
        /// </summary>
        TestNetworkPath,

        /// <summary>
        /// Save settings
        /// </summary>
        SaveSettings,
    }
}
