namespace RGAMBackupTool.ToolUtility.Resources {
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class TechnicalMessages {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public TechnicalMessages() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("RGAMBackupTool.ToolUtility.Resources.TechnicalMessages", typeof(TechnicalMessages).Assembly));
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
        /// Looks up the localized string NameOfNotificationPipe.
        /// </summary>
        public static string NameOfNotificationPipe {
            get {
                return ResourceManager.GetString("NameOfNotificationPipe", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Provides string constants for all members defined in the 
        ///   embedded resource files.
        /// </summary>
        [XmlRoot(Namespace=
            "http://www.ralsatra.example/RGAMBackupTool.ToolUtility.ResourcesTechnicalMessagesResourceNames"
        )]
        public class ResourceNames {

            /// <summary>
            ///   Returns the the identifier defined in the resource file for string '' (NameOfNotificationPipe).
            /// </summary>
            public const string NameOfNotificationPipe = "NameOfNotificationPipe";
        }
        
        /// <summary>
        ///   Provides all valid MessageKeys for all message-type members.
        /// </summary>
        [XmlRoot(Namespace=
            "http://www.ralsatra.example/RGAMBackupTool.ToolUtility.ResourcesTechnicalMessagesMessageKeys"
)]
        public class MessageKeys {
            static MessageKeys() {
                _nameOfNotificationPipe = new MessageKey(TechnicalMessages.ResourceManager, "NameOfNotificationPipe", 2480000);
            }

            private readonly static MessageKey _nameOfNotificationPipe;

            /// <summary>
            ///   Returns the the 'message key' for string <b>NameOfNotificationPipe</b>.
            /// </summary>
            public static MessageKey NameOfNotificationPipe {
                get {
                    return _nameOfNotificationPipe;
                }
            }
        }
    }
}
