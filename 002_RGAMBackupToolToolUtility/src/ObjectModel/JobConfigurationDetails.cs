namespace RGAMBackupTool.ToolUtility.ObjectModel
{
    using System.Xml.Serialization;

    using Qiagen.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Indicates the JobConfigurationDetails which allows to handle to deserialize backup tool configuration xml in model.
    /// </summary>
    /// <seealso cref="Qiagen.ApplicationFramework.Foundation.Model.ObjectModelBase" />
    [XmlRoot(ElementName = "RGAMDatabaseServiceConfiguration")]
    public class JobConfigurationDetails : ObjectModelBase
    {
        /// <summary>
        /// Gets or sets the backup task.
        /// </summary>
        /// <value>The backup task.</value>
        [XmlElement("RGAMBackupJob")]
        public BackupTask BackupTask { get; set; }
    }
}
