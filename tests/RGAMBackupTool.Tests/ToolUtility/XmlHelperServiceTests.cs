/*
 * Tests XmlHelperService's signed, versioned XML files in a fresh temporary folder per test. Files
 * are written with both flags true and read with the two read flags, which the tests show skip the
 * signature check and the version check in turn. A file with another version is built by stripping
 * the signature, changing the version attribute and signing again with the service's own key.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Qiagen.ApplicationFramework.Foundation.Services;
using RGAMBackupTool.ToolUtility.Exceptions;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.ToolUtility
{
    /// <summary>
    /// xUnit calls Dispose after each test, so the folder made in the constructor is removed each
    /// time.
    /// </summary>
    public class XmlHelperServiceTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form gives each test instance its own folder name, so tests never share
        /// files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "xmlhelper-" + Guid.NewGuid().ToString("N"));
        private readonly IXmlHelperService service = ProgramContainer.Create().Resolve<IXmlHelperService>();

        public XmlHelperServiceTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the files written inside the folder.
            Directory.Delete(this.folder, true);
        }

        private string WriteTask(string name)
        {
            var file = Path.Combine(this.folder, name);
            // A file written with both flags true has a versioned root and a Signature element, as
            // the first test checks.
            this.service.SerializeToXmlFile(new BackupTask { TaskId = "Task 1", BackupName = "Nightly", MaxBackupFile = 3 }, file, true, true);
            return file;
        }

        [Fact]
        public void SignedFileWithVersionReadsBack()
        {
            var file = this.WriteTask("task.xml");

            var root = XDocument.Load(file).Root;
            Assert.Equal("RGAMBackupToolSerialization", root.Name.LocalName);
            Assert.Equal("1.0.0.0", root.Attribute("RGAMBackupToolSerialization").Value);
            Assert.Contains(root.Elements(), e => e.Name.LocalName == "Signature");

            // With both read flags false the signature and the version are both checked, and a
            // file just written passes.
            var task = this.service.DeserializeFromXmlFile<BackupTask>(file, false, false);
            Assert.Equal("Nightly", task.BackupName);
            Assert.Equal(3, task.MaxBackupFile);
        }

        [Fact]
        public void TamperedFileIsRefusedUntilSignedAgain()
        {
            var file = this.WriteTask("tampered.xml");
            // Editing the text after signing breaks the signature while the XML stays valid.
            File.WriteAllText(file, File.ReadAllText(file).Replace("Nightly", "Hourly"));

            Assert.Throws<DatabaseServiceToolException>(() => this.service.DeserializeFromXmlFile<BackupTask>(file, false, false));
            // A true first flag skips the signature check, so the tampered name is read.
            Assert.Equal("Hourly", this.service.DeserializeFromXmlFile<BackupTask>(file, true, false).BackupName);

            // SignXmlFile signs the file again where it lies. It returns false rather than
            // throwing for a missing file.
            Assert.True(this.service.SignXmlFile(file));
            Assert.Equal("Hourly", this.service.DeserializeFromXmlFile<BackupTask>(file, false, false).BackupName);
            Assert.False(this.service.SignXmlFile(Path.Combine(this.folder, "missing.xml")));
        }

        [Fact]
        public void FileOfAnotherVersionIsRefusedUnlessTheCheckIsIgnored()
        {
            var file = this.WriteTask("version.xml");
            var signatureService = new XmlSignatureService();
            // PreserveWhitespace and saving with DisableFormatting keep the text exactly as
            // signed, since a signature over XML breaks if whitespace changes.
            var doc = signatureService.StripSignature(XDocument.Load(file, LoadOptions.PreserveWhitespace));
            doc.Root.Attribute("RGAMBackupToolSerialization").Value = "2.0.0.0";
            using (var rsa = RSA.Create())
            {
                rsa.FromXmlString(XmlHelperService.RsaKeyString);
                // Signing with the service's own key makes the version the only thing wrong with
                // the file.
                signatureService.SignXmlDocument(doc, rsa).Save(file, SaveOptions.DisableFormatting);
            }

            var refused = Assert.Throws<DatabaseServiceToolException>(() => this.service.DeserializeFromXmlFile<BackupTask>(file, false, false));
            // The refusal message names the version that was found.
            Assert.Contains("2.0.0.0", refused.Message);
            // A true second flag skips the version check, so the file reads.
            Assert.Equal("Nightly", this.service.DeserializeFromXmlFile<BackupTask>(file, false, true).BackupName);
        }
    }
}
