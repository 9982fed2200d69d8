namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    using System;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Microsoft.Practices.Composite.Events;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Services;
    using RGAMBackupTool.ToolUtility.Exceptions;
    using static RGAMBackupTool.ToolUtility.Resources.ErrorMessages;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using Qiagen.ApplicationFramework.Internationalization;
    using LogMessages = RGAMBackupTool.ToolUtility.Resources.LogMessages;

    /// <summary>
    /// Service to create, read, sign xml files
    /// </summary>
    public class XmlHelperService : ServiceBase, IXmlHelperService
    {
        private const string XmlVersionElementName = "RGAMBackupToolSerialization";

        public const string RsaKeyString =
            "<RSAKeyValue>" +
            "<Modulus>0GjNjSzjuZAjXJC3nbrEjdoi+1+VtGAZ5Mht16QybqQucjtTT+09Gpxb/+SYwEQa91gxNEFhhMO0IrGN18rzJZdHEPUT9tUdqH09C8vG/m76Jml0sDIlFVSiPZY48vfO+4yIIIn33D6/UidNj5eD8Kr8SnqHpXFHj+xaXFIHJMH503Xxizl5TFKHP2fkEQZ324b9ZrAXT5mdwveAYjMYucJshNBtBJ4MXsMOAbW/s489gLuYiCvjJTSOkFHqs4JstnUxCShhZklb14hCQ3TceUQ6U6qbUr/wBpH6olsR+vJmT7NmzLGMumFcwH49pWFBMqXhMLqdICPdoeVU68CMhw==</Modulus>" +
            "<Exponent>AQAB</Exponent>" +
            "<P>+x+dMv1gX9a8fRmd6/evmkLobewOboeSyoSGkaNDooK1HXuOOEko8ssuSlLxQKe95KdINftQe2hqXCikbXpc+HeLltZnHecOdzm/OA5tPWf7cIypZyJY92Og+QiVWvwF9ivtDhFwXZxkxs3YmLRj5TkVh+LubdAAdAGv+sGXBgk=</P>" +
            "<Q>1HTZLs/847IMMvED7h/iFuN+E7wgUFntHJ4lHI4Fwv9wD0oYAQP9fsSxYcMn+Be7MzIZY6J3/Srj+7Vbel2eMGJBZ6YiiSyMEx14pmF8nYt/ToczQpr1KA3LStlmcyXuJHgG2uof+yvmUCrz48uikW4o/auz8wENZGc4LTLKIg8=</Q>" +
            "<DP>IFYe0O0Nlum41ccRrcv0IcIR2e22ogb1IPzVszU5xVhdaBF768WH71O4fzuU80VmT2Y3BzR4VZvJblqRacOC6z/BisfK+W/CThnyhI5fBLQ6DXEfczdaC2kZ1leDm/at8dgQK2qVdIhp9auWA3vfDSo/moLfPua02DtLZNe+0bk=</DP>" +
            "<DQ>oL8wPB0eKGFknX6CDL+O3uaNU/05LdJ8dvSo+6vxbBK9BLR46PvN5waHd4KjUTETcK7tStd4ldLH4IDdj/4ZXF5bQkMPSl6sNSJNUQXdtY4Aargc7r4z03RsZluLCoCeaHVwKl6OiAo1Hl8BXU+L1yFUXmp1ot0e9uKqPHh7O70=</DQ>" +
            "<InverseQ>m45Yur9hQFPtdC+w9r4EGZ49DHp6E7i60K5OdYdEYOaGr+QfjVegTGhPRZK/MNY2SU5uFMtp6MQbIJKkfTQnF5OnEZ2rZvC+VHO5M6FeTAHtWp86u3k47EJFGEn/BPvH6NihFULGVN1ljDKU86PDpynBR0vmmaPZrFV6dFl+yKE=</InverseQ>" +
            "<D>YDnbmpD87ltWcHFjTkEDaumqmD0IfrmWixNd4CCwpnRI+7ZXn8JOocBLHCo8ux1XBBhk05dSgv3naNNpRhcvUA56oiI+XwwEfxygOJeUoDq2ZlDvr0Df7Wrf5Ca90bVIjM3Uto1tc3RHWxPJlIClS1RvW6YahnF41MOQ7ypyoO3XM7JE+Kk567hztKqxxUu9SbkfWZUYMvHNaFLJ0Iq/FHEXE1lVeqMPR/Il7qcdiorFRPFhKXDQrl/IpmoGZr0cQMAqYtIQ/oc4NRIpHW4DvHWMYifhIRrlb0/0AvuZdJHpd3nZiltVxDOzcWIp52j1twr4fK3K/ssQi0EeZ3NUiQ==</D>" +
            "</RSAKeyValue>";

        private readonly IXmlSignatureService m_XmlSignatureService;
        private RSA m_RsaAlgorithm;
        private ILogHelperService m_LogHelperService;
        readonly string m_AssemblyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlHelperService"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="xmlSignatureService">Xml Signature Service</param>
        /// <param name="logHelperService">Log Helper Service</param>
        public XmlHelperService(IEventAggregator eventAggregator,
                                IQiagenLoggerFacade logger,
                                IXmlSignatureService xmlSignatureService,
                                ILogHelperService logHelperService)
            : base(eventAggregator, logger)
        {
            this.m_AssemblyName = typeof(XmlHelperService).FullName;
            this.m_XmlSignatureService = xmlSignatureService;
            this.m_LogHelperService = logHelperService;
        }

        /// <summary>
        /// Gets the rsa algorithm.
        /// </summary>
        private RSA RsaAlgorithm
        {
            get
            {
                if (this.m_RsaAlgorithm == null)
                {
                    this.m_RsaAlgorithm = RSA.Create();
                    this.m_RsaAlgorithm.FromXmlString(RsaKeyString);
                }

                return this.m_RsaAlgorithm;
            }
        }

        /// <summary>
        /// Serializes the given object to the given file.
        /// </summary>
        /// <typeparam name="T">Type of the object to serialize</typeparam>
        /// <param name="objectToSerialize">Object to serialize.</param>
        /// <param name="filePath">Path of the destination file.</param>
        /// <param name="applySignature">Determines whether to sign the object before writing to file.</param>
        /// <param name="addVersionInformation">Determines whether to add Version information or not to the file.</param>
        /// <exception cref="DatabaseServiceToolException">Thrown if the object could not be serialized</exception>
        public void SerializeToXmlFile<T>(T objectToSerialize, string filePath, bool applySignature, bool addVersionInformation)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);

            try
            {
                XDocument doc = new XDocument();
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (var writer = doc.CreateWriter())
                {
                    serializer.Serialize(writer, objectToSerialize);
                }

                if (addVersionInformation)
                {
                    doc = this.AddVersionInformation(doc);
                }

                //formatting the xml using these functions
                doc = this.FormatXMLDocument(doc);

                if (applySignature)
                {
                    doc = this.m_XmlSignatureService.SignXmlDocument(doc, this.RsaAlgorithm);
                }

                doc.Save(filePath, SaveOptions.DisableFormatting);
            }
            catch (XmlSerializationServiceException ex)
            {
                throw new DatabaseServiceToolException(ex.MessageWrapper);
            }
        }

        private XDocument FormatXMLDocument(XDocument doc)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                doc.Save(stream);
                stream.Flush();
                stream.Position = 0;
                doc = XDocument.Load(stream, LoadOptions.PreserveWhitespace);
                return doc;
            }
        }

        /// <summary>
        /// Deserializes a object of the specified type from the given file.
        /// </summary>
        /// <typeparam name="T">Type of the object to deserialize</typeparam>
        /// <param name="filePath">Path to the source file.</param>
        /// <param name="ignoreInvalidSignature">Determines whether to skip signature validation</param>
        /// <param name="ignoreVersionCheck">Ignore the Version Check of the file</param>
        /// <returns>Object of the given type.</returns>
        /// <exception cref="DatabaseServiceToolException">Thrown if the object could not be serialized</exception>
        public T DeserializeFromXmlFile<T>(string filePath, bool ignoreInvalidSignature, bool ignoreVersionCheck)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);

            if (filePath == null)
            {
                throw new XmlException();
            }

            try
            {
                XDocument doc = XDocument.Load(filePath, LoadOptions.PreserveWhitespace);

                XDocument processedDoc = this.CheckAndStripDocument(doc, !ignoreInvalidSignature, !ignoreVersionCheck, filePath);

                T deserializedObject;
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (var reader = processedDoc.CreateReader())
                {
                    deserializedObject = (T)serializer.Deserialize(reader);
                }

                return deserializedObject;
            }
            catch (XmlSerializationServiceException ex)
            {
                throw new DatabaseServiceToolException(ex.MessageWrapper);
            }
        }

        /// <summary>
        /// Checks the signature and removes it from the Document
        /// </summary>
        /// <param name="doc">Document to check and strip</param>
        /// <param name="checkSignature">True if Signature should be checked, otherwise false</param>
        /// <param name="checkVersion">True if Version should be checked, otherwise false</param>
        /// <param name="filePath">Path to the Document</param>
        /// <returns>Stripped Document</returns>
        /// <exception cref="DatabaseServiceToolException">Thrown if signature should be checked but is invalid.</exception>
        public XDocument CheckAndStripDocument(XDocument doc, bool checkSignature, bool checkVersion, string filePath)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);

            if (checkSignature)
            {
                if (!this.IsSignatureValid(doc, filePath))
                {
                    QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.XmlSerializationService_InvalidSignature);
                    throw new XmlSerializationServiceException(qiagenMsg);
                }
            }

            XDocument strippedDoc = this.m_XmlSignatureService.StripSignature(doc);

            strippedDoc = this.CheckAndStripVersionInformation(strippedDoc, !checkVersion);

            return strippedDoc;
        }

        /// <summary>
        /// Removes the embedded version information if present and compares it with the current assembly version
        /// Throws a corresponding exception if the versions don't match
        /// </summary>
        /// <param name="strippedDoc">document containing the version information</param>
        /// <param name="ignoreVersionCheck">Ignore the Version Check of the file</param>
        /// <returns>document which only contains the raw data</returns>
        private XDocument CheckAndStripVersionInformation(XDocument strippedDoc, bool ignoreVersionCheck)
        {
            if (strippedDoc == null || strippedDoc.Root == null)
            {
                return strippedDoc;
            }

            Version ourVersion = this.GetApplicationVersion();

            var versionElement = strippedDoc.Root;

            if (versionElement.Name.LocalName != XmlVersionElementName || versionElement.Elements().Count() != 1)
            {
                if (ignoreVersionCheck)
                {
                    return strippedDoc;
                }
                else
                {
                    throw new DatabaseServiceToolException(new QiagenMessage(MessageKeys.XmlSerializationService_AssemblyVersionDoesNotMatch, ourVersion, ourVersion));
                }
            }

            if (!ignoreVersionCheck)
            {
                Version serializedVersion = Version.Parse((string)versionElement.Attribute(XmlVersionElementName).Value);
                if (ourVersion.Major != serializedVersion.Major || ourVersion.Minor != serializedVersion.Minor
                    || ourVersion.Revision < serializedVersion.Revision)
                {
                    throw new DatabaseServiceToolException(new QiagenMessage(MessageKeys.XmlSerializationService_AssemblyVersionDoesNotMatch, serializedVersion, ourVersion));
                }
            }

            return new XDocument(versionElement.Elements().First());
        }

        /// <summary>
        /// Grants a given Access Right to the given path
        /// </summary>
        /// <param name="fullPath">Path to grant access to</param>
        public void GrantAccessToFolder(string fullPath)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);
            
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            
            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            
            // Add the FileSystemAccessRule to the security settings: signed-in users may read,
            // write and delete the files that the tool and the program share, but may not change
            // their permissions or take them over.
            dSecurity.AddAccessRule(
                new FileSystemAccessRule(
                    new SecurityIdentifier(
                        WellKnownSidType.AuthenticatedUserSid, null),
                    FileSystemRights.Modify,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.NoPropagateInherit,
                    AccessControlType.Allow));
            
            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// Adds the version information.
        /// </summary>
        /// <param name="xDoc">The x document.</param>
        /// <returns>XDocument with embedded version information</returns>
        private XDocument AddVersionInformation(XDocument xDoc)
        {
            var currentVersion = this.GetApplicationVersion().ToString();
            var versionElement = new XElement(
                    XmlVersionElementName,
                    new XAttribute(XmlVersionElementName, currentVersion));
            versionElement.Add(xDoc.Root);
            return new XDocument(versionElement);
        }

        /// <summary>
        /// Gets the application version.
        /// </summary>
        /// <returns>Application version.</returns>
        private Version GetApplicationVersion()
        {
            return typeof(XmlHelperService).Assembly.GetName().Version;
        }

        /// <summary>
        /// Signs the XML file.
        /// </summary>
        /// <param name="fileToSign">The file name.</param>
        public bool SignXmlFile(string fileToSign)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);

            if (fileToSign == null || !File.Exists(fileToSign))
            {
                this.m_LogHelperService.LogInfo(this.m_AssemblyName, new QiagenMessage(LogMessages.MessageKeys.XmlHelper_CouldNotFindFile, fileToSign ?? string.Empty));
                Console.WriteLine(new QiagenMessage(LogMessages.MessageKeys.XmlHelper_CouldNotFindFile, fileToSign ?? string.Empty).ToString());
                return false;
            }

            XDocument doc = XDocument.Load(fileToSign, LoadOptions.PreserveWhitespace);

            //only for the logging messages this code is needed
            try
            {
                if (!this.IsSignatureValid(doc, fileToSign))
                {
                    this.m_LogHelperService.LogInfo(this.m_AssemblyName, new QiagenMessage(LogMessages.MessageKeys.XmlHelper_SignatureInvalid, fileToSign));
                    Console.WriteLine(new QiagenMessage(LogMessages.MessageKeys.XmlHelper_SignatureInvalid, fileToSign).ToString());
                }
            }
            catch (Exception)
            {
                this.m_LogHelperService.LogInfo(this.m_AssemblyName, new QiagenMessage(LogMessages.MessageKeys.XmlHelper_SignatureCouldNotBeRead, fileToSign));
                Console.WriteLine(new QiagenMessage(LogMessages.MessageKeys.XmlHelper_SignatureCouldNotBeRead, fileToSign).ToString());
            }
           
            //try to process the xml-content and apply a new signature
            try
            {
                //1. remove the existing signature and extract the bare data
                XDocument strippedDoc = this.m_XmlSignatureService.StripSignature(doc);

                //2. remove version information from the bare data
                strippedDoc = this.CheckAndStripVersionInformation(strippedDoc, true);

                //3. modify the bare data (for now only to add a new signature)
                strippedDoc = this.AddVersionInformation(strippedDoc);
                strippedDoc = this.FormatXMLDocument(strippedDoc);

                //4. create a new signature based on the modified bare data
                strippedDoc = this.m_XmlSignatureService.SignXmlDocument(strippedDoc, this.RsaAlgorithm);

                //5. save the signed and modified bare data to the input file path (overwriting the existing one)
                strippedDoc.Save(fileToSign, SaveOptions.DisableFormatting);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);

                return false;
            }

            //only for the logging messages this code is needed
            Console.WriteLine(new QiagenMessage(LogMessages.MessageKeys.XmlHelper_NewSignatureApplied, fileToSign).ToString());
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, new QiagenMessage(LogMessages.MessageKeys.XmlHelper_NewSignatureApplied, fileToSign));

            return true;
        }


        /// <summary>
        /// Determines whether the signature of the given file is valid.
        /// </summary>
        /// <param name="filePath">Path to an xml file.</param>
        /// <returns><c>true</c> if the signature of the file is valid, otherwise <c>false</c>.</returns>
        /// <exception cref="XmlSerializationServiceException">Thrown if the signature could not be checked.</exception>
        public bool IsSignatureValid(string filePath)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);
            
            XDocument doc;
            try
            {
                doc = XDocument.Load(filePath, LoadOptions.PreserveWhitespace);
                return this.IsSignatureValid(doc, filePath);
            }
            catch (System.Security.SecurityException securityEx)
            {
                QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.XmlSerializationService_UnauthorisedAccess, filePath);
                throw new XmlSerializationServiceException(qiagenMsg, securityEx);
            }
            catch (UnauthorizedAccessException ex)
            {
                QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.XmlSerializationService_UnauthorisedAccess, filePath);
                throw new XmlSerializationServiceException(qiagenMsg, ex);
            }
        }

        /// <summary>
        /// Determines whether the signature of the given xml document is valid.
        /// </summary>
        /// <param name="doc">Xml document.</param>
        /// <param name="filePath">Path to the xml file.</param>
        /// <returns><c>true</c> if the signature is valid, otherwise <c>false</c>.</returns>
        /// <exception cref="XmlSerializationServiceException">Thrown if the signature could not be checked.</exception>
        public bool IsSignatureValid(XDocument doc, string filePath)
        {
            this.m_LogHelperService.LogInfo(this.m_AssemblyName, System.Reflection.MethodBase.GetCurrentMethod().Name);
            
            try
            {
                return this.m_XmlSignatureService.IsSignatureValid(doc, this.RsaAlgorithm);
            }
            catch (CryptographicException cryptEx)
            {
                QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.SignatureValidation_exc, filePath);
                throw new XmlSerializationServiceException(qiagenMsg, cryptEx);
            }
            catch (FormatException formatEx)
            {
                QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.SignatureValidation_exc, filePath);
                throw new XmlSerializationServiceException(qiagenMsg, formatEx);
            }
            catch (XmlException xmlEx)
            {
                QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.XmlSerializationService_ResourceInvalidFormat, filePath);
                throw new XmlSerializationServiceException(qiagenMsg, xmlEx);
            }
            catch (Exception ex)
            {
                QiagenMessage qiagenMsg = new QiagenMessage(MessageKeys.XmlSerializationService_UnkownError, filePath);
                throw new XmlSerializationServiceException(qiagenMsg, ex);
            }
        }
    }
}
