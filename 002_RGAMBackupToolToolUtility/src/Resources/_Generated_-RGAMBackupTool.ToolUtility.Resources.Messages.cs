namespace RGAMBackupTool.ToolUtility.Resources {
    using System.Diagnostics.CodeAnalysis;

    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class Messages {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("RGAMBackupTool.ToolUtility.Resources.Messages", typeof(Messages).Assembly));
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
        /// Looks up the localized string Enum_ToolJobStatus_GeneralError.
        /// </summary>
        public static string Enum_ToolJobStatus_GeneralError {
            get {
                return ResourceManager.GetString("Enum_ToolJobStatus_GeneralError", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up the localized string Enum_ToolJobStatus_Initialized.
        /// </summary>
        public static string Enum_ToolJobStatus_Initialized {
            get {
                return ResourceManager.GetString("Enum_ToolJobStatus_Initialized", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up the localized string Enum_ToolJobStatus_None.
        /// </summary>
        public static string Enum_ToolJobStatus_None {
            get {
                return ResourceManager.GetString("Enum_ToolJobStatus_None", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up the localized string Enum_ToolJobStatus_RunFailed.
        /// </summary>
        public static string Enum_ToolJobStatus_RunFailed {
            get {
                return ResourceManager.GetString("Enum_ToolJobStatus_RunFailed", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up the localized string Enum_ToolJobStatus_RunSuccessful.
        /// </summary>
        public static string Enum_ToolJobStatus_RunSuccessful {
            get {
                return ResourceManager.GetString("Enum_ToolJobStatus_RunSuccessful", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up the localized string IO_NotEnoughSpace.
        /// </summary>
        public static string IO_NotEnoughSpace {
            get {
                return ResourceManager.GetString("IO_NotEnoughSpace", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string SQL_OpenConnectionsMessage.
        /// </summary>
        public static string SQL_OpenConnectionsMessage {
            get {
                return ResourceManager.GetString("SQL_OpenConnectionsMessage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Provides string constants for all members defined in the 
        ///   embedded resource files.
        /// </summary>
        public class ResourceNames {

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (Enum_ToolJobStatus_GeneralError).
            /// </summary>
            public const string Enum_ToolJobStatus_GeneralError = "Enum_ToolJobStatus_GeneralError";

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (Enum_ToolJobStatus_Initialized).
            /// </summary>
            public const string Enum_ToolJobStatus_Initialized = "Enum_ToolJobStatus_Initialized";

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (Enum_ToolJobStatus_None).
            /// </summary>
            public const string Enum_ToolJobStatus_None = "Enum_ToolJobStatus_None";

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (Enum_ToolJobStatus_RunFailed).
            /// </summary>
            public const string Enum_ToolJobStatus_RunFailed = "Enum_ToolJobStatus_RunFailed";

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (Enum_ToolJobStatus_RunSuccessful).
            /// </summary>
            public const string Enum_ToolJobStatus_RunSuccessful = "Enum_ToolJobStatus_RunSuccessful";

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (IO_NotEnoughSpace).
            /// </summary>
            public const string IO_NotEnoughSpace = "IO_NotEnoughSpace";

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (SQL_OpenConnectionsMessage).
            /// </summary>
            public const string SQL_OpenConnectionsMessage = "SQL_OpenConnectionsMessage";
        }
        
        /// <summary>
        ///   Provides all valid MessageKeys for all message-type members.
        /// </summary>
        public class MessageKeys {
            static MessageKeys() {
                _enumToolJobStatusGeneralError = new MessageKey(Messages.ResourceManager, "Enum_ToolJobStatus_GeneralError", 2490000);
                _enumToolJobStatusInitialized = new MessageKey(Messages.ResourceManager, "Enum_ToolJobStatus_Initialized", 2490001);
                _enumToolJobStatusNone = new MessageKey(Messages.ResourceManager, "Enum_ToolJobStatus_None", 2490002);
                _enumToolJobStatusRunFailed = new MessageKey(Messages.ResourceManager, "Enum_ToolJobStatus_RunFailed", 2490003);
                _enumToolJobStatusRunSuccessful = new MessageKey(Messages.ResourceManager, "Enum_ToolJobStatus_RunSuccessful", 2490004);
                _ioNotEnoughSpace = new MessageKey(Messages.ResourceManager, "IO_NotEnoughSpace", 2490006);
                _sqlOpenConnectionsMessage = new MessageKey(Messages.ResourceManager, "SQL_OpenConnectionsMessage", 2490005);
            }

            private readonly static MessageKey _enumToolJobStatusGeneralError;
            private readonly static MessageKey _enumToolJobStatusInitialized;
            private readonly static MessageKey _enumToolJobStatusNone;
            private readonly static MessageKey _enumToolJobStatusRunFailed;
            private readonly static MessageKey _enumToolJobStatusRunSuccessful;
            private readonly static MessageKey _ioNotEnoughSpace;
            private readonly static MessageKey _sqlOpenConnectionsMessage;
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>Enum_ToolJobStatus_GeneralError</b>.
            /// </summary>
            public static MessageKey Enum_ToolJobStatus_GeneralError {
                get {
                    return _enumToolJobStatusGeneralError;
                }
            }
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>Enum_ToolJobStatus_Initialized</b>.
            /// </summary>
            public static MessageKey Enum_ToolJobStatus_Initialized {
                get {
                    return _enumToolJobStatusInitialized;
                }
            }
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>Enum_ToolJobStatus_None</b>.
            /// </summary>
            public static MessageKey Enum_ToolJobStatus_None {
                get {
                    return _enumToolJobStatusNone;
                }
            }
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>Enum_ToolJobStatus_RunFailed</b>.
            /// </summary>
            public static MessageKey Enum_ToolJobStatus_RunFailed {
                get {
                    return _enumToolJobStatusRunFailed;
                }
            }
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>Enum_ToolJobStatus_RunSuccessful</b>.
            /// </summary>
            public static MessageKey Enum_ToolJobStatus_RunSuccessful {
                get {
                    return _enumToolJobStatusRunSuccessful;
                }
            }
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>IO_NotEnoughSpace</b>.
            /// </summary>
            public static MessageKey IO_NotEnoughSpace {
                get {
                    return _ioNotEnoughSpace;
                }
            }
                
            /// <summary>
            ///   Returns the the 'message key' for string <b>SQL_OpenConnectionsMessage</b>.
            /// </summary>
            public static MessageKey SQL_OpenConnectionsMessage {
                get {
                    return _sqlOpenConnectionsMessage;
                }
            }
        }
    }
}
