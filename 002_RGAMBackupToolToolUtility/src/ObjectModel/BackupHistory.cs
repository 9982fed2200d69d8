namespace RGAMBackupTool.ToolUtility.ObjectModel
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Qiagen.ApplicationFramework.Foundation.Model;

    using ToolUtility.DataTypes;

    /// <summary>
    /// Indicates the Backup Job Details which allows to handle to deserialize backup history xml in model.
    /// </summary>
    /// <seealso cref="Qiagen.ApplicationFramework.Foundation.Model.ObjectModelBase" />
    [XmlRoot(ElementName = "BackupHistory")]
    public class BackupJob : ObjectModelBase
    {
        /// <summary>
        /// Gets or sets the job name.
        /// </summary>
        /// <value>The job name.</value>
        [XmlElement("Name")]
        public string JobName { get; set; }

        /// <summary>
        /// Gets or sets the backup location path.
        /// </summary>
        /// <value>The backup location path.</value>
        [XmlElement("LocationPath")]
        public string BackupLocationPath { get; set; }

        /// <summary>
        /// Gets or sets the tool mode.
        /// </summary>
        /// <seealso cref="DatabaseToolServiceMode"/>
        /// <value>The tool mode.</value>
        [XmlElement("Mode")]
        public DatabaseToolServiceMode ToolMode { get; set; }

        /// <summary>
        /// Gets or sets the name of the backup file.
        /// </summary>
        /// <value>The name of the backup file.</value>
        [XmlElement("FileName")]
        public string BackupFileName { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [XmlElement("StatusMessage")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the database server.
        /// </summary>
        /// <value>The database server.</value>
        [XmlElement("Instance")]
        public string DatabaseServer { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        [XmlElement("CreationDate")]
        public System.DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <seealso cref="ToolJobStatus"/>
        /// <value>The status.</value>
        [XmlElement("Status")]
        public ToolJobStatus ToolJobStatus { get; set; }
    }

    /// <summary>
    /// Represents the backup history list.
    /// </summary>
    /// <seealso cref="Qiagen.ApplicationFramework.Foundation.Model.ObjectModelBase" />
    public class BackupHistory : ObjectModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupHistory"/> class.
        /// </summary>
        public BackupHistory()
        {
            // XmlSerializer fills an existing list rather than replacing it, so starting with an
            // empty list keeps BackupJobs non-null. A history file with no BackupJob elements then
            // yields an empty list, not null.
            this.BackupJobs = new List<BackupJob>();
        }

        /// <summary>
        /// Gets or sets the backup jobs.
        /// </summary>
        /// <seealso cref="BackupJob"/>
        /// <value>The backup jobs.</value>
        [XmlElement(ElementName = "BackupJob")]
        public List<BackupJob> BackupJobs { get; set; }
    }
}
