/*
 * XML file helpers: serialize objects, optionally signing and adding version information, and
 * deserialize them back. CheckAndStripDocument checks a loaded document, and a folder can be
 * granted access.
 */
using System.Xml.Linq;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// interface of the xml helper service.
    /// </summary>
    public interface IXmlHelperService
    {
        #region Methods

        void GrantAccessToFolder(string fullPath);

        bool SignXmlFile(string fileToSign);

        void SerializeToXmlFile<T>(T objectToSerialize, string filePath, bool applySignature, bool addVersionInformation);

        /// <summary>
        /// These flags skip a check when true, the reverse of CheckAndStripDocument's flags.
        /// </summary>
        T DeserializeFromXmlFile<T>(string filePath, bool ignoreInvalidSignature, bool ignoreVersionCheck);

        XDocument CheckAndStripDocument(XDocument doc, bool checkSignature, bool checkVersion, string filePath);

        #endregion Methods
    }
}
