/*
 * Stores one system-tray notification as an XML file in a folder supplied by the path resolver,
 * and reads it back once, deleting the file after a successful read. Both interface methods first
 * resolve the folder and file paths into fields, which the error handlers then use in their
 * messages. Writing turns file-system failures into DatabaseServiceToolException. Reading does not
 * let any of its caught exceptions escape: each becomes a GeneralError message in Backup mode. The
 * pipe-name method does not use the file and returns a fresh name on each call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Microsoft.Practices.Composite.Events;

using Qiagen.ApplicationFramework.Foundation.Logging;
using Qiagen.ApplicationFramework.Foundation.Services;
using Qiagen.ApplicationFramework.Internationalization;

using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.Exceptions;
using RGAMBackupTool.ToolUtility.Messages;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Resources;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    public class MessageHelperService : ServiceBase, IMessageHelperService
    {
        #region fields

        /// <summary>
        /// These three paths are set by InitializeNotificationPath at the start of every read or
        /// write and stay null until the first such call.
        /// </summary>
        private string _notificationFolderAbsPath;
        private string _notificationFileName;
        private string _notificationFileAbsPath;

        private readonly IXmlHelperService _xmlHelperService;
        private readonly IPathResolver _pathResolver;

        #endregion fields

        #region constructor(s)

        public MessageHelperService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger,
                                          IXmlHelperService xmlHelperService,
                                          IPathResolver pathResolver)
            : base(eventAggregator, logger)
        {
            _xmlHelperService = xmlHelperService;
            _pathResolver = pathResolver;
        }

        #endregion constructor(s)

        #region public methods

        /// <summary>
        /// returns the Name of the NotificationPipe for the current user.
        /// </summary>
        /// <returns></returns>
        public string GetNameOfNotificationPipeForCurrentUser()
        {
            // The GUID is new on every call, so two calls never return the same name, even for the
            // same user. The name is the pipe-name text, then the underscore label, then the GUID
            // text.
            var pipeName = TechnicalMessages.NameOfNotificationPipe + Labels.UnderscoreSeparator + Convert.ToString(Guid.NewGuid());
            return pipeName;
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Initialises the NotificationPath.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "StreamReader takes care")]
        private void InitializeNotificationPath()
        {
            // The paths are read from the resolver on every call rather than once in the
            // constructor, so the fields hold the resolver's values at the time of that call.
            _notificationFolderAbsPath = _pathResolver.NotificationFolderPath;
            _notificationFileName = _pathResolver.NotificationFileName;

            // For example, folder C:\Data and file name n.xml give the file path C:\Data\n.xml.
            _notificationFileAbsPath = Path.Combine(_notificationFolderAbsPath, _notificationFileName);
        }

        #endregion private methods

        #region IMessageHelperService

        /// <summary>
        /// Writes the status and error message consisting of an exit code and a description to an xml
        /// file on the system registering ToolJobStatus and error message in a in ProgramData directory
        /// </summary>
        /// <param name="message"></param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "StreamWriter takes care")]
        public void WriteStatusMessageToXml(SystemTrayNotificationMessage message)
        {
            try
            {
                InitializeNotificationPath();
                // Folder access is granted only when this code creates the folder. A folder that
                // already exists keeps its current permissions.
                if (!Directory.Exists(_notificationFolderAbsPath))
                {
                    Directory.CreateDirectory(_notificationFolderAbsPath);
                    _xmlHelperService.GrantAccessToFolder(_notificationFolderAbsPath);
                }
                _xmlHelperService.SerializeToXmlFile<SystemTrayNotificationMessage>(message,
                        _notificationFileAbsPath, true, true);
            }
            catch (UnauthorizedAccessException e)
            {
                // Access errors report the folder path, while IO and invalid-operation errors
                // report the file path.
                var message1 = ErrorMessages.MessageKeys.Notify_AccessDenied;
                throw new DatabaseServiceToolException(new QiagenMessage(message1, _notificationFolderAbsPath), e);
            }
            catch (IOException e)
            {
                var message1 = ErrorMessages.MessageKeys.Notify_FileError;
                throw new DatabaseServiceToolException(new QiagenMessage(message1, _notificationFileAbsPath), e);
            }
            catch (InvalidOperationException e)
            {
                // An InvalidOperationException gets the same file-error message as an IOException.
                var message1 = ErrorMessages.MessageKeys.Notify_FileError;
                throw new DatabaseServiceToolException(new QiagenMessage(message1, _notificationFileAbsPath), e);
            }
        }

        /// <summary>
        /// Reads the latest status and error messages logged in ProgramData directory.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Streams are closed independent of outcome of EnsureNoFileOpensDueToCrash()")]
        public SystemTrayNotificationMessage ReadLatestStatusMessageFromXml()
        {
            try
            {
                InitializeNotificationPath();
                // The message stays null when no file exists, so a null return means no
                // notification is waiting.
                SystemTrayNotificationMessage message = null;
                if (File.Exists(_notificationFileAbsPath))
                {
                    // check that the file is not still opened by another process
                    using (File.Open(_notificationFileAbsPath, FileMode.Open, FileAccess.ReadWrite))
                    {
                    }

                    // read from File, deserialize and return messages
                    message = _xmlHelperService.DeserializeFromXmlFile<SystemTrayNotificationMessage>(_notificationFileAbsPath, false, false);
                    // The file is deleted only after deserialization succeeds, so each
                    // notification is read once. If opening or deserializing throws, the file
                    // stays in place.
                    File.Delete(_notificationFileAbsPath);
                }
                return message;
            }
            catch (FileNotFoundException)
            {
                // The file can disappear between the Exists check and the open. That case is
                // treated as no message.
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                // Each failure handler builds a substitute message with an empty first argument,
                // GeneralError status, Backup mode and the file path in its text. It uses Backup
                // mode whatever kind of job wrote the file.
                return new SystemTrayNotificationMessage(string.Empty, ToolJobStatus.GeneralError,
                    new QiagenMessage(ErrorMessages.MessageKeys.Notify_FileError, _notificationFileAbsPath).ToString(),
                        DatabaseToolServiceMode.Backup);
            }
            catch (IOException)
            {
                return new SystemTrayNotificationMessage(string.Empty, ToolJobStatus.GeneralError,
                    new QiagenMessage(ErrorMessages.MessageKeys.Notify_FileError, _notificationFileAbsPath).ToString(),
                        DatabaseToolServiceMode.Backup);
            }
            catch (InvalidOperationException)
            {
                return new SystemTrayNotificationMessage(string.Empty, ToolJobStatus.GeneralError,
                    new QiagenMessage(ErrorMessages.MessageKeys.Notify_FileError, _notificationFileAbsPath).ToString(),
                        DatabaseToolServiceMode.Backup);
            }
            catch (DatabaseServiceToolException e)
            {
                // Unlike the other handlers, this one passes the exception's own message through
                // unchanged.
                return new SystemTrayNotificationMessage(
                    string.Empty, ToolJobStatus.GeneralError, e.Message, DatabaseToolServiceMode.Backup);
            }
            catch (System.Xml.XmlException)
            {
                // Malformed XML gets the same file-error message. Because the delete is skipped,
                // the next read meets the same file again.
                return new SystemTrayNotificationMessage(string.Empty, ToolJobStatus.GeneralError,
                    new QiagenMessage(ErrorMessages.MessageKeys.Notify_FileError, _notificationFileAbsPath).ToString(),
                        DatabaseToolServiceMode.Backup);
            }
        }

        #endregion IMessageHelperService
    }
}
