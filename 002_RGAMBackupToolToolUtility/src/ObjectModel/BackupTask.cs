namespace RGAMBackupTool.ToolUtility.ObjectModel
{
    using System.Xml.Serialization;

    using Qiagen.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents the backup task.
    /// </summary>
    /// <seealso cref="Qiagen.ApplicationFramework.Foundation.Model.ObjectModelBase" />
    public class BackupTask : ObjectModelBase
    {
        /// <summary>
        /// Gets or sets the task unique identifier.
        /// </summary>
        /// <value>The task unique identifier.</value>
        [XmlElement("TaskId")]
        public string TaskId { get; set; }

        /// <summary>
        /// Gets or sets the name of the database instance.
        /// </summary>
        /// <value>The name of the database instance.</value>
        [XmlElement("DBServerInstance")]
        public string DBInstanceName { get; set; }

        /// <summary>
        /// Gets or sets the name of the database user.
        /// </summary>
        /// <value>The name of the database user.</value>
        [XmlElement("DBUsername")]
        public string DBUserName { get; set; }

        /// <summary>
        /// Gets or sets the database password.
        /// </summary>
        /// <value>The database password. </value>
        [XmlElement("DBPassword")]
        public string DBPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether passwords encrypted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [passwords encrypted]; otherwise, <c>false</c>.
        /// </value>
        [XmlElement("PasswordsEncrypted")]
        public bool PasswordsEncrypted { get; set; }

        /// <summary>
        /// Gets or sets the path location.
        /// </summary>
        /// <value>The path location.</value>
        [XmlElement("BackupLocation")]
        public string PathLocation { get; set; }

        /// <summary>
        /// Gets or sets the backup location domain.
        /// </summary>
        /// <value>The backup location domain.</value>
        [XmlElement("BackupLocationDomain")]
        public string BackupLocationDomain { get; set; }

        /// <summary>
        /// Gets or sets the backup location user.
        /// </summary>
        /// <value>The backup location user.</value>
        [XmlElement("BackupLocationUser")]
        public string BackupLocationUser { get; set; }

        /// <summary>
        /// Gets or sets the backup location password.
        /// </summary>
        /// <value>The backup location password.</value>
        [XmlElement("BackupLocationPassword")]
        public string BackupLocationPassword { get; set; }

        /// <summary>
        /// Gets or sets the name of the backup.
        /// </summary>
        /// <value>The name of the backup.</value>
        [XmlElement("BackupFileNamePrefix")]
        public string BackupName { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of backup files.
        /// </summary>
        /// <value>The maximum number of backup files.</value>
        [XmlElement("BackupFileLimit")]
        public int? MaxBackupFile { get; set; }
    }
}
