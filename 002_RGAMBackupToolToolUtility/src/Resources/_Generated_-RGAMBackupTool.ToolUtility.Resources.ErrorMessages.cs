namespace RGAMBackupTool.ToolUtility.Resources {
    using System.Diagnostics.CodeAnalysis;

    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class ErrorMessages {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public ErrorMessages() {
        }

        /// <summary>
        ///   Returns the object used to synchronize the creation of the ResourceManager.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if ((object.ReferenceEquals(_internalSyncObject, null))) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("RGAMBackupTool.ToolUtility.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    } finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up the localized string Notify_FailedToReceiveData.
        /// </summary>
        public static string Notify_FailedToReceiveData {
            get {
                return ResourceManager.GetString("Notify_FailedToReceiveData", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string Notify_FailedToWriteData.
        /// </summary>
        public static string Notify_FailedToWriteData {
            get {
                return ResourceManager.GetString("Notify_FailedToWriteData", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string Notify_TimeoutForWriteOperation.
        /// </summary>
        public static string Notify_TimeoutForWriteOperation {
            get {
                return ResourceManager.GetString("Notify_TimeoutForWriteOperation", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string SendMessageTooLong_ErrorMessage.
        /// </summary>
        public static string SendMessageTooLong_ErrorMessage {
            get {
                return ResourceManager.GetString("SendMessageTooLong_ErrorMessage", _resourceCulture);
            }
        }

        /// <summary>
        ///   Provides all valid MessageKeys for all message-type members.
        /// </summary>
        public class MessageKeys {
            static MessageKeys() {
                _notifyAccessDenied = new MessageKey(ErrorMessages.ResourceManager, "Notify_AccessDenied", 2470000);
                _notifyFileError = new MessageKey(ErrorMessages.ResourceManager, "Notify_FileError", 2470001);
                _sQLLocalServerCheckError = new MessageKey(ErrorMessages.ResourceManager, "SQL_LocalServerCheckError", 2470002);
                _sQLLoginFailedForUser = new MessageKey(ErrorMessages.ResourceManager, "SQL_LoginFailedForUser", 2470003);
                _sQLServerInstanceIsNotLocal = new MessageKey(ErrorMessages.ResourceManager, "SQL_ServerInstanceIsNotLocal", 2470004);
                _sQLServerInstanceIsNotLocalRestore = new MessageKey(ErrorMessages.ResourceManager, "SQL_ServerInstanceIsNotLocal_Restore", 2470005);
                _sQLUserIsAllowedToRestoreCheckError = new MessageKey(ErrorMessages.ResourceManager, "SQL_UserIsAllowedToRestoreCheckError", 2470006);
                _sQLUserIsAllowedToRestoreCheckMultipleUsersError = new MessageKey(ErrorMessages.ResourceManager, "SQL_UserIsAllowedToRestoreCheckMultipleUsersError", 2470007);
                _sQLUserIsNotAllowedToRestore = new MessageKey(ErrorMessages.ResourceManager, "SQL_UserIsNotAllowedToRestore", 2470008);
                _sQLUserIsNotAllowedToRestoreWrongPassword = new MessageKey(ErrorMessages.ResourceManager, "SQL_UserIsNotAllowedToRestore_WrongPassword", 2470009);
                _signatureValidationExc = new MessageKey(ErrorMessages.ResourceManager, "SignatureValidation_exc", 2470010);
                _xmlSerializationServiceAssemblyVersionDoesNotMatch = new MessageKey(ErrorMessages.ResourceManager, "XmlSerializationService_AssemblyVersionDoesNotMatch", 2470011);
                _xmlSerializationServiceInvalidSignature = new MessageKey(ErrorMessages.ResourceManager, "XmlSerializationService_InvalidSignature", 2470012);
                _xmlSerializationServiceResourceInvalidFormat = new MessageKey(ErrorMessages.ResourceManager, "XmlSerializationService_ResourceInvalidFormat", 2470013);
                _xmlSerializationServiceUnauthorisedAccess = new MessageKey(ErrorMessages.ResourceManager, "XmlSerializationService_UnauthorisedAccess", 2470014);
                _xmlSerializationServiceUnkownError = new MessageKey(ErrorMessages.ResourceManager, "XmlSerializationService_UnkownError", 2470015);
            }

            private readonly static MessageKey _notifyAccessDenied;
            private readonly static MessageKey _notifyFileError;
            private readonly static MessageKey _sQLLocalServerCheckError;
            private readonly static MessageKey _sQLLoginFailedForUser;
            private readonly static MessageKey _sQLServerInstanceIsNotLocal;
            private readonly static MessageKey _sQLServerInstanceIsNotLocalRestore;
            private readonly static MessageKey _sQLUserIsAllowedToRestoreCheckError;
            private readonly static MessageKey _sQLUserIsAllowedToRestoreCheckMultipleUsersError;
            private readonly static MessageKey _sQLUserIsNotAllowedToRestore;
            private readonly static MessageKey _sQLUserIsNotAllowedToRestoreWrongPassword;
            private readonly static MessageKey _signatureValidationExc;
            private readonly static MessageKey _xmlSerializationServiceAssemblyVersionDoesNotMatch;
            private readonly static MessageKey _xmlSerializationServiceInvalidSignature;
            private readonly static MessageKey _xmlSerializationServiceResourceInvalidFormat;
            private readonly static MessageKey _xmlSerializationServiceUnauthorisedAccess;
            private readonly static MessageKey _xmlSerializationServiceUnkownError;

            /// <summary>
            ///   Returns the the 'message key' for string <b>Notify_AccessDenied</b>.
            /// </summary>
            public static MessageKey Notify_AccessDenied {
                get {
                    return _notifyAccessDenied;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>Notify_FileError</b>.
            /// </summary>
            public static MessageKey Notify_FileError {
                get {
                    return _notifyFileError;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_LocalServerCheckError</b>.
            /// </summary>
            public static MessageKey SQL_LocalServerCheckError {
                get {
                    return _sQLLocalServerCheckError;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_LoginFailedForUser</b>.
            /// </summary>
            public static MessageKey SQL_LoginFailedForUser {
                get {
                    return _sQLLoginFailedForUser;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_ServerInstanceIsNotLocal</b>.
            /// </summary>
            public static MessageKey SQL_ServerInstanceIsNotLocal {
                get {
                    return _sQLServerInstanceIsNotLocal;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_ServerInstanceIsNotLocal_Restore</b>.
            /// </summary>
            public static MessageKey SQL_ServerInstanceIsNotLocal_Restore {
                get {
                    return _sQLServerInstanceIsNotLocalRestore;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_UserIsAllowedToRestoreCheckError</b>.
            /// </summary>
            public static MessageKey SQL_UserIsAllowedToRestoreCheckError {
                get {
                    return _sQLUserIsAllowedToRestoreCheckError;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_UserIsAllowedToRestoreCheckMultipleUsersError</b>.
            /// </summary>
            public static MessageKey SQL_UserIsAllowedToRestoreCheckMultipleUsersError {
                get {
                    return _sQLUserIsAllowedToRestoreCheckMultipleUsersError;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_UserIsNotAllowedToRestore</b>.
            /// </summary>
            public static MessageKey SQL_UserIsNotAllowedToRestore {
                get {
                    return _sQLUserIsNotAllowedToRestore;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_UserIsNotAllowedToRestore_WrongPassword</b>.
            /// </summary>
            public static MessageKey SQL_UserIsNotAllowedToRestore_WrongPassword {
                get {
                    return _sQLUserIsNotAllowedToRestoreWrongPassword;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>SignatureValidation_exc</b>.
            /// </summary>
            public static MessageKey SignatureValidation_exc {
                get {
                    return _signatureValidationExc;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>XmlSerializationService_AssemblyVersionDoesNotMatch</b>.
            /// </summary>
            public static MessageKey XmlSerializationService_AssemblyVersionDoesNotMatch {
                get {
                    return _xmlSerializationServiceAssemblyVersionDoesNotMatch;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>XmlSerializationService_InvalidSignature</b>.
            /// </summary>
            public static MessageKey XmlSerializationService_InvalidSignature {
                get {
                    return _xmlSerializationServiceInvalidSignature;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>XmlSerializationService_ResourceInvalidFormat</b>.
            /// </summary>
            public static MessageKey XmlSerializationService_ResourceInvalidFormat {
                get {
                    return _xmlSerializationServiceResourceInvalidFormat;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>XmlSerializationService_UnauthorisedAccess</b>.
            /// </summary>
            public static MessageKey XmlSerializationService_UnauthorisedAccess {
                get {
                    return _xmlSerializationServiceUnauthorisedAccess;
                }
            }

            /// <summary>
            ///   Returns the the 'message key' for string <b>XmlSerializationService_UnkownError</b>.
            /// </summary>
            public static MessageKey XmlSerializationService_UnkownError {
                get {
                    return _xmlSerializationServiceUnkownError;
                }
            }
        }
    }
}
