namespace RGAMBackupTool.ToolUtility.Resources {
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class Labels {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Labels() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("RGAMBackupTool.ToolUtility.Resources.Labels", typeof(Labels).Assembly));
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
        /// Looks up the localized string ApplicationFolderName.
        /// </summary>
        public static string ApplicationFolderName {
            get {
                return ResourceManager.GetString("ApplicationFolderName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string BackupConfigFileName.
        /// </summary>
        public static string BackupConfigFileName {
            get {
                return ResourceManager.GetString("BackupConfigFileName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string BackupConfigurationFolderName.
        /// </summary>
        public static string BackupConfigurationFolderName {
            get {
                return ResourceManager.GetString("BackupConfigurationFolderName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string BackupHistoryFileName.
        /// </summary>
        public static string BackupHistoryFileName {
            get {
                return ResourceManager.GetString("BackupHistoryFileName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string BackupToolFileName.
        /// </summary>
        public static string BackupToolFileName {
            get {
                return ResourceManager.GetString("BackupToolFileName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string BackupToolFolderName.
        /// </summary>
        public static string BackupToolFolderName {
            get {
                return ResourceManager.GetString("BackupToolFolderName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string DBServiceToolFileName.
        /// </summary>
        public static string DBServiceToolFileName {
            get {
                return ResourceManager.GetString("DBServiceToolFileName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string DataFolderName.
        /// </summary>
        public static string DataFolderName {
            get {
                return ResourceManager.GetString("DataFolderName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string DefaultRGAMServerInstance.
        /// </summary>
        public static string DefaultRGAMServerInstance {
            get {
                return ResourceManager.GetString("DefaultRGAMServerInstance", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string DefaultSystemAdministratorPassword.
        /// </summary>
        public static string DefaultSystemAdministratorPassword {
            get {
                return ResourceManager.GetString("DefaultSystemAdministratorPassword", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string DefaultSystemAdministratorUsername.
        /// </summary>
        public static string DefaultSystemAdministratorUsername {
            get {
                return ResourceManager.GetString("DefaultSystemAdministratorUsername", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string MasterDatabaseName.
        /// </summary>
        public static string MasterDatabaseName {
            get {
                return ResourceManager.GetString("MasterDatabaseName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string MembershipDatabaseName.
        /// </summary>
        public static string MembershipDatabaseName {
            get {
                return ResourceManager.GetString("MembershipDatabaseName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string NetSQLConnectionString.
        /// </summary>
        public static string NetSQLConnectionString {
            get {
                return ResourceManager.GetString("NetSQLConnectionString", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string Notify_NotificationFileName.
        /// </summary>
        public static string Notify_NotificationFileName {
            get {
                return ResourceManager.GetString("Notify_NotificationFileName", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string RepositoryFolder.
        /// </summary>
        public static string RepositoryFolder {
            get {
                return ResourceManager.GetString("RepositoryFolder", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string RetrieveAdminUserScriptFilePath_ToolUtility.
        /// </summary>
        public static string RetrieveAdminUserScriptFilePath_ToolUtility {
            get {
                return ResourceManager.GetString("RetrieveAdminUserScriptFilePath_ToolUtility", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string SQLEXPRESS_Instance.
        /// </summary>
        public static string SQLEXPRESS_Instance {
            get {
                return ResourceManager.GetString("SQLEXPRESS_Instance", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string Timeout0.
        /// </summary>
        public static string Timeout0 {
            get {
                return ResourceManager.GetString("Timeout0", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string UnderscoreSeparator.
        /// </summary>
        public static string UnderscoreSeparator {
            get {
                return ResourceManager.GetString("UnderscoreSeparator", _resourceCulture);
            }
        }
    }
}
