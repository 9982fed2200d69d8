namespace RGAMBackupTool.ToolUtility.Messages
{
    using ToolUtility.DataTypes;

    /// <summary>
    /// Indicates the System Tray Notification message to be sent to the UI
    /// </summary>
    public class SystemTrayNotificationMessage
    {
        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        /// <value>The name of the instance.</value>
        public string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public ToolJobStatus ToolJobStatus { get; set; }

        /// <summary>
        /// Gets or sets the failed reason.
        /// </summary>
        /// <value>The status.</value>
        public string FailedReason { get; set; }

        /// <summary>
        /// Gets or sets the Current Tool Mode.
        /// </summary>
        /// <value>The status.</value>
        public DatabaseToolServiceMode Mode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemTrayNotificationMessage"/> class.
        /// </summary>
        public SystemTrayNotificationMessage()
        {
            // Defaults avoid null strings when the message is built empty, for example by a
            // deserializer or an initializer list. Status starts at None and mode at Backup until
            // the sender sets them.
            this.InstanceName = string.Empty;
            this.FailedReason = string.Empty;
            this.ToolJobStatus = ToolJobStatus.None;
            this.Mode = DatabaseToolServiceMode.Backup;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemTrayNotificationMessage" /> class.
        /// </summary>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="toolJobStatus">The tool job status.</param>
        /// <param name="mode">The mode.</param>
        public SystemTrayNotificationMessage(string instanceName, ToolJobStatus toolJobStatus, DatabaseToolServiceMode mode)
        {
            // FailedReason is left unset here, so it stays null unless assigned; consumers reading
            // it should allow for null.
            this.InstanceName = instanceName;
            this.ToolJobStatus = toolJobStatus;
            this.Mode = mode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemTrayNotificationMessage" /> class.
        /// </summary>
        /// <param name="instanceName">Name of the instance.</param>
        /// <param name="toolJobStatus">The tool job status.</param>
        /// <param name="failedReason">The failed reason.</param>
        /// <param name="mode">The mode.</param>
        public SystemTrayNotificationMessage(string instanceName, ToolJobStatus toolJobStatus, string failedReason, DatabaseToolServiceMode mode)
        {
            // Use this overload for failed jobs so the reason travels with the status; the
            // caller's value is stored as given, null included.
            this.InstanceName = instanceName;
            this.ToolJobStatus = toolJobStatus;
            this.FailedReason = failedReason;
            this.Mode = mode;
        }
    }
}
