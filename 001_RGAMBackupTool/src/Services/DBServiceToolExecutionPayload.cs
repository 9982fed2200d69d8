namespace RGAMBackupTool.Services
{
    using System;
    using RGAMBackupTool.ToolUtility.DataTypes;

    /// <summary>
    /// Object containing parameters about the execution of the database tool.
    /// </summary>
    public class DBServiceToolExecutionPayload
    {
        /// <summary>
        /// Gets or sets the tool mode.
        /// </summary>
        /// <value>
        /// The tool mod.
        /// </value>
        public DatabaseToolServiceMode ToolMode { get; set; }

        /// <summary>
        /// Gets or sets the backup service tool executable path.
        /// </summary>
        /// <value>
        /// The backup service tool executable path.
        /// </value>
        public string DBServiceToolExePath { get; set; }

        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>
        /// The arguments.
        /// </value>
        public string Arguments { get; set; }
    }
}
