namespace RGAMBackupTool.Resources
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Threading;
    using Qiagen.ApplicationFramework.Internationalization;
    
    
    /// <summary>
    /// This class contains all the resources used in the module.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
	public class Messages
	{
		private static System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

		private static System.Globalization.CultureInfo _resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() 
		{
			
		}

		/// <summary>
		/// Returns an object that can be used to synchronize static access to the <see cref="Messages"/> class.
		/// </summary>
		public static object InternalSyncObject
		{
			get
			{
				if (object.ReferenceEquals(_internalSyncObject, null))
				{
				   System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
				}
				return _internalSyncObject;
			}
		}
        
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager 
		{
            get 
			{
                if (object.ReferenceEquals(_resourceManager, null)) 
				{
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try 
					{
                        if (object.ReferenceEquals(_resourceManager, null)) 
						{
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new System.Resources.ResourceManager("RGAMBackupTool.Resources.Messages", typeof(Messages).Assembly));
                        }
                    }
                    finally 
					{
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture 
		{
             get 
			 {
                 return _resourceCulture;
             }
             set 
			 {
                 _resourceCulture = value;
             }
        }

	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_BackupSettingsNotFound_RestoreSettingsBtn 
        {
			get 
			{
				return ResourceManager.GetString("Backup_BackupSettingsNotFound_RestoreSettingsBtn",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_BackupSource_ConnectionCheck 
        {
			get 
			{
				return ResourceManager.GetString("Backup_BackupSource_ConnectionCheck",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_BackupSource_InformationMessage 
        {
			get 
			{
				return ResourceManager.GetString("Backup_BackupSource_InformationMessage",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_BackupSource_SelectBackupSource 
        {
			get 
			{
				return ResourceManager.GetString("Backup_BackupSource_SelectBackupSource",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_BackupSuccessful 
        {
			get 
			{
				return ResourceManager.GetString("Backup_BackupSuccessful",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_Confirmation_RestoreSettingsBtn 
        {
			get 
			{
				return ResourceManager.GetString("Backup_Confirmation_RestoreSettingsBtn",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_ConnectionProperties 
        {
			get 
			{
				return ResourceManager.GetString("Backup_ConnectionProperties",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_DayOfMonth_NotEveryMonth 
        {
			get 
			{
				return ResourceManager.GetString("Backup_DayOfMonth_NotEveryMonth",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_DayOfMonth_SelectDay 
        {
			get 
			{
				return ResourceManager.GetString("Backup_DayOfMonth_SelectDay",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_DefineBackupName 
        {
			get 
			{
				return ResourceManager.GetString("Backup_DefineBackupName",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_EnterDBInstanceName 
        {
			get 
			{
				return ResourceManager.GetString("Backup_EnterDBInstanceName",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_EnterDBPassword 
        {
			get 
			{
				return ResourceManager.GetString("Backup_EnterDBPassword",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_EnterDBUserName 
        {
			get 
			{
				return ResourceManager.GetString("Backup_EnterDBUserName",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_Monthly_WindowsXPMessage 
        {
			get 
			{
				return ResourceManager.GetString("Backup_Monthly_WindowsXPMessage",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_NetworkPath 
        {
			get 
			{
				return ResourceManager.GetString("Backup_NetworkPath",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_NetworkPath_ConnectionProperties 
        {
			get 
			{
				return ResourceManager.GetString("Backup_NetworkPath_ConnectionProperties",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_NetworkPath_EnterDomain 
        {
			get 
			{
				return ResourceManager.GetString("Backup_NetworkPath_EnterDomain",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_NetworkPath_EnterPassword 
        {
			get 
			{
				return ResourceManager.GetString("Backup_NetworkPath_EnterPassword",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_NetworkPath_EnterUserName 
        {
			get 
			{
				return ResourceManager.GetString("Backup_NetworkPath_EnterUserName",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_NoScheduleDefined 
        {
			get 
			{
				return ResourceManager.GetString("Backup_NoScheduleDefined",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_PathLocation_EnterLocalPath 
        {
			get 
			{
				return ResourceManager.GetString("Backup_PathLocation_EnterLocalPath",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_PathLocation_EnterNetworkPath 
        {
			get 
			{
				return ResourceManager.GetString("Backup_PathLocation_EnterNetworkPath",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_PathLocation_EnterNetworkPathNotation 
        {
			get 
			{
				return ResourceManager.GetString("Backup_PathLocation_EnterNetworkPathNotation",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_PathLocation_EnterPath 
        {
			get 
			{
				return ResourceManager.GetString("Backup_PathLocation_EnterPath",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_SaveSettingsBtn 
        {
			get 
			{
				return ResourceManager.GetString("Backup_SaveSettingsBtn",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_SelectMaxBackupFileNumber 
        {
			get 
			{
				return ResourceManager.GetString("Backup_SelectMaxBackupFileNumber",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_TestConnectionSuccessful 
        {
			get 
			{
				return ResourceManager.GetString("Backup_TestConnectionSuccessful",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_UnsavedChanges 
        {
			get 
			{
				return ResourceManager.GetString("Backup_UnsavedChanges",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Backup_UnsavedChanges_Tooltip 
        {
			get 
			{
				return ResourceManager.GetString("Backup_UnsavedChanges_Tooltip",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string BackupHistoryTableFilter_History_Empty 
        {
			get 
			{
				return ResourceManager.GetString("BackupHistoryTableFilter_History_Empty",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_BackupJobFailed 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_BackupJobFailed",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_BackupJobSuccessFileExist 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_BackupJobSuccessFileExist",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_BackupJobSuccessFileNotExist 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_BackupJobSuccessFileNotExist",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_CheckingIfFileExist 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_CheckingIfFileExist",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_None 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_None",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_RestoreJobFailed 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_RestoreJobFailed",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Enum_StatusIcon_RestoreJobSuccess 
        {
			get 
			{
				return ResourceManager.GetString("Enum_StatusIcon_RestoreJobSuccess",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string NetworkPath_Validity 
        {
			get 
			{
				return ResourceManager.GetString("NetworkPath_Validity",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_Confirmation 
        {
			get 
			{
				return ResourceManager.GetString("Restore_Confirmation",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_EnterAdminPassword 
        {
			get 
			{
				return ResourceManager.GetString("Restore_EnterAdminPassword",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_EnterAdminUserName 
        {
			get 
			{
				return ResourceManager.GetString("Restore_EnterAdminUserName",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_PathLocation_EnterPath 
        {
			get 
			{
				return ResourceManager.GetString("Restore_PathLocation_EnterPath",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_RestoreSource_InformationMessage 
        {
			get 
			{
				return ResourceManager.GetString("Restore_RestoreSource_InformationMessage",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_RestoreSource_SelectBackupSource 
        {
			get 
			{
				return ResourceManager.GetString("Restore_RestoreSource_SelectBackupSource",_resourceCulture);
			}
		}
	
        /// <summary>
        /// Looks up a localized resource of type System.String.
        /// </summary>		
		public static string Restore_RestoreSuccessful 
        {
			get 
			{
				return ResourceManager.GetString("Restore_RestoreSuccessful",_resourceCulture);
			}
		}

        #region ResourceNames

		/// <summary> 
        /// Contains all names of the resources used in the <see cref="Messages"/> class.
        /// </summary>
        public class ResourceNames {
			
			     
            public const string Backup_BackupSettingsNotFound_RestoreSettingsBtn = "Backup_BackupSettingsNotFound_RestoreSettingsBtn";
			
     
            public const string Backup_BackupSource_ConnectionCheck = "Backup_BackupSource_ConnectionCheck";
			
     
            public const string Backup_BackupSource_InformationMessage = "Backup_BackupSource_InformationMessage";
			
     
            public const string Backup_BackupSource_SelectBackupSource = "Backup_BackupSource_SelectBackupSource";
			
     
            public const string Backup_BackupSuccessful = "Backup_BackupSuccessful";
			
     
            public const string Backup_Confirmation_RestoreSettingsBtn = "Backup_Confirmation_RestoreSettingsBtn";
			
     
            public const string Backup_ConnectionProperties = "Backup_ConnectionProperties";
			
     
            public const string Backup_DayOfMonth_NotEveryMonth = "Backup_DayOfMonth_NotEveryMonth";
			
     
            public const string Backup_DayOfMonth_SelectDay = "Backup_DayOfMonth_SelectDay";
			
     
            public const string Backup_DefineBackupName = "Backup_DefineBackupName";
			
     
            public const string Backup_EnterDBInstanceName = "Backup_EnterDBInstanceName";
			
     
            public const string Backup_EnterDBPassword = "Backup_EnterDBPassword";
			
     
            public const string Backup_EnterDBUserName = "Backup_EnterDBUserName";
			
     
            public const string Backup_Monthly_WindowsXPMessage = "Backup_Monthly_WindowsXPMessage";
			
     
            public const string Backup_NetworkPath = "Backup_NetworkPath";
			
     
            public const string Backup_NetworkPath_ConnectionProperties = "Backup_NetworkPath_ConnectionProperties";
			
     
            public const string Backup_NetworkPath_EnterDomain = "Backup_NetworkPath_EnterDomain";
			
     
            public const string Backup_NetworkPath_EnterPassword = "Backup_NetworkPath_EnterPassword";
			
     
            public const string Backup_NetworkPath_EnterUserName = "Backup_NetworkPath_EnterUserName";
			
     
            public const string Backup_NoScheduleDefined = "Backup_NoScheduleDefined";
			
     
            public const string Backup_PathLocation_EnterLocalPath = "Backup_PathLocation_EnterLocalPath";
			
     
            public const string Backup_PathLocation_EnterNetworkPath = "Backup_PathLocation_EnterNetworkPath";
			
     
            public const string Backup_PathLocation_EnterNetworkPathNotation = "Backup_PathLocation_EnterNetworkPathNotation";
			
     
            public const string Backup_PathLocation_EnterPath = "Backup_PathLocation_EnterPath";
			
     
            public const string Backup_SaveSettingsBtn = "Backup_SaveSettingsBtn";
			
     
            public const string Backup_SelectMaxBackupFileNumber = "Backup_SelectMaxBackupFileNumber";
			
     
            public const string Backup_TestConnectionSuccessful = "Backup_TestConnectionSuccessful";
			
     
            public const string Backup_UnsavedChanges = "Backup_UnsavedChanges";
			
     
            public const string Backup_UnsavedChanges_Tooltip = "Backup_UnsavedChanges_Tooltip";
			
     
            public const string BackupHistoryTableFilter_History_Empty = "BackupHistoryTableFilter_History_Empty";
			
     
            public const string Enum_StatusIcon_BackupJobFailed = "Enum_StatusIcon_BackupJobFailed";
			
     
            public const string Enum_StatusIcon_BackupJobSuccessFileExist = "Enum_StatusIcon_BackupJobSuccessFileExist";
			
     
            public const string Enum_StatusIcon_BackupJobSuccessFileNotExist = "Enum_StatusIcon_BackupJobSuccessFileNotExist";
			
     
            public const string Enum_StatusIcon_CheckingIfFileExist = "Enum_StatusIcon_CheckingIfFileExist";
			
     
            public const string Enum_StatusIcon_None = "Enum_StatusIcon_None";
			
     
            public const string Enum_StatusIcon_RestoreJobFailed = "Enum_StatusIcon_RestoreJobFailed";
			
     
            public const string Enum_StatusIcon_RestoreJobSuccess = "Enum_StatusIcon_RestoreJobSuccess";
			
     
            public const string NetworkPath_Validity = "NetworkPath_Validity";
			
     
            public const string Restore_Confirmation = "Restore_Confirmation";
			
     
            public const string Restore_EnterAdminPassword = "Restore_EnterAdminPassword";
			
     
            public const string Restore_EnterAdminUserName = "Restore_EnterAdminUserName";
			
     
            public const string Restore_PathLocation_EnterPath = "Restore_PathLocation_EnterPath";
			
     
            public const string Restore_RestoreSource_InformationMessage = "Restore_RestoreSource_InformationMessage";
			
     
            public const string Restore_RestoreSource_SelectBackupSource = "Restore_RestoreSource_SelectBackupSource";
			
     
            public const string Restore_RestoreSuccessful = "Restore_RestoreSuccessful";
		}
		#endregion
		
		
		#region MessageKeys

		/// <summary>
		/// Contains all keys to a message that can be formatted used in the <see cref="Messages"/> class.
		/// </summary>
		public class MessageKeys  
		{
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_BackupSettingsNotFound_RestoreSettingsBtn;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_BackupSource_ConnectionCheck;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_BackupSource_InformationMessage;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_BackupSource_SelectBackupSource;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_BackupSuccessful;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_Confirmation_RestoreSettingsBtn;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_ConnectionProperties;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_DayOfMonth_NotEveryMonth;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_DayOfMonth_SelectDay;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_DefineBackupName;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_EnterDBInstanceName;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_EnterDBPassword;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_EnterDBUserName;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_Monthly_WindowsXPMessage;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_NetworkPath;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_NetworkPath_ConnectionProperties;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_NetworkPath_EnterDomain;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_NetworkPath_EnterPassword;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_NetworkPath_EnterUserName;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_NoScheduleDefined;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_PathLocation_EnterLocalPath;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_PathLocation_EnterNetworkPath;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_PathLocation_EnterNetworkPathNotation;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_PathLocation_EnterPath;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_SaveSettingsBtn;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_SelectMaxBackupFileNumber;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_TestConnectionSuccessful;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_UnsavedChanges;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backup_UnsavedChanges_Tooltip;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _backupHistoryTableFilter_History_Empty;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_BackupJobFailed;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_BackupJobSuccessFileExist;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_BackupJobSuccessFileNotExist;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_CheckingIfFileExist;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_None;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_RestoreJobFailed;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _enum_StatusIcon_RestoreJobSuccess;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _networkPath_Validity;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_Confirmation;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_EnterAdminPassword;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_EnterAdminUserName;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_PathLocation_EnterPath;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_RestoreSource_InformationMessage;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_RestoreSource_SelectBackupSource;
			private static Qiagen.ApplicationFramework.Internationalization.MessageKey _restore_RestoreSuccessful;

			static MessageKeys()
			{
				_backup_BackupSettingsNotFound_RestoreSettingsBtn = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_BackupSettingsNotFound_RestoreSettingsBtn, 2440028);
				_backup_BackupSource_ConnectionCheck = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_BackupSource_ConnectionCheck, 2440000);
				_backup_BackupSource_InformationMessage = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_BackupSource_InformationMessage, 2440019);
				_backup_BackupSource_SelectBackupSource = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_BackupSource_SelectBackupSource, 2440001);
				_backup_BackupSuccessful = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_BackupSuccessful, 2440025);
				_backup_Confirmation_RestoreSettingsBtn = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_Confirmation_RestoreSettingsBtn, 2440030);
				_backup_ConnectionProperties = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_ConnectionProperties, 2440029);
				_backup_DayOfMonth_NotEveryMonth = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_DayOfMonth_NotEveryMonth, 2440021);
				_backup_DayOfMonth_SelectDay = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_DayOfMonth_SelectDay, 2440022);
				_backup_DefineBackupName = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_DefineBackupName, 2440002);
				_backup_EnterDBInstanceName = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_EnterDBInstanceName, 2440003);
				_backup_EnterDBPassword = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_EnterDBPassword, 2440004);
				_backup_EnterDBUserName = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_EnterDBUserName, 2440005);
				_backup_Monthly_WindowsXPMessage = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_Monthly_WindowsXPMessage, 2440032);
				_backup_NetworkPath = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_NetworkPath, 2440026);
				_backup_NetworkPath_ConnectionProperties = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_NetworkPath_ConnectionProperties, 2440041);
				_backup_NetworkPath_EnterDomain = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_NetworkPath_EnterDomain, 2440038);
				_backup_NetworkPath_EnterPassword = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_NetworkPath_EnterPassword, 2440040);
				_backup_NetworkPath_EnterUserName = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_NetworkPath_EnterUserName, 2440039);
				_backup_NoScheduleDefined = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_NoScheduleDefined, 2440020);
				_backup_PathLocation_EnterLocalPath = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_PathLocation_EnterLocalPath, 2440006);
				_backup_PathLocation_EnterNetworkPath = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_PathLocation_EnterNetworkPath, 2440007);
				_backup_PathLocation_EnterNetworkPathNotation = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_PathLocation_EnterNetworkPathNotation, 2440008);
				_backup_PathLocation_EnterPath = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_PathLocation_EnterPath, 2440009);
				_backup_SaveSettingsBtn = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_SaveSettingsBtn, 2440027);
				_backup_SelectMaxBackupFileNumber = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_SelectMaxBackupFileNumber, 2440010);
				_backup_TestConnectionSuccessful = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_TestConnectionSuccessful, 2440024);
				_backup_UnsavedChanges = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_UnsavedChanges, 2440023);
				_backup_UnsavedChanges_Tooltip = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Backup_UnsavedChanges_Tooltip, 2440031);
				_backupHistoryTableFilter_History_Empty = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.BackupHistoryTableFilter_History_Empty, 2440018);
				_enum_StatusIcon_BackupJobFailed = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_BackupJobFailed, 2440016);
				_enum_StatusIcon_BackupJobSuccessFileExist = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_BackupJobSuccessFileExist, 2440013);
				_enum_StatusIcon_BackupJobSuccessFileNotExist = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_BackupJobSuccessFileNotExist, 2440015);
				_enum_StatusIcon_CheckingIfFileExist = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_CheckingIfFileExist, 2440033);
				_enum_StatusIcon_None = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_None, 2440012);
				_enum_StatusIcon_RestoreJobFailed = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_RestoreJobFailed, 2440017);
				_enum_StatusIcon_RestoreJobSuccess = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_StatusIcon_RestoreJobSuccess, 2440014);
				_networkPath_Validity = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.NetworkPath_Validity, 2440011);
				_restore_Confirmation = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_Confirmation, 2440044);
				_restore_EnterAdminPassword = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_EnterAdminPassword, 2440036);
				_restore_EnterAdminUserName = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_EnterAdminUserName, 2440037);
				_restore_PathLocation_EnterPath = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_PathLocation_EnterPath, 2440042);
				_restore_RestoreSource_InformationMessage = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_RestoreSource_InformationMessage, 2440034);
				_restore_RestoreSource_SelectBackupSource = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_RestoreSource_SelectBackupSource, 2440035);
				_restore_RestoreSuccessful = new Qiagen.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Restore_RestoreSuccessful, 2440043);
			}

			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_BackupSettingsNotFound_RestoreSettingsBtn 
			{
				get 
				{
					return _backup_BackupSettingsNotFound_RestoreSettingsBtn;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_BackupSource_ConnectionCheck 
			{
				get 
				{
					return _backup_BackupSource_ConnectionCheck;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_BackupSource_InformationMessage 
			{
				get 
				{
					return _backup_BackupSource_InformationMessage;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_BackupSource_SelectBackupSource 
			{
				get 
				{
					return _backup_BackupSource_SelectBackupSource;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_BackupSuccessful 
			{
				get 
				{
					return _backup_BackupSuccessful;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_Confirmation_RestoreSettingsBtn 
			{
				get 
				{
					return _backup_Confirmation_RestoreSettingsBtn;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_ConnectionProperties 
			{
				get 
				{
					return _backup_ConnectionProperties;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_DayOfMonth_NotEveryMonth 
			{
				get 
				{
					return _backup_DayOfMonth_NotEveryMonth;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_DayOfMonth_SelectDay 
			{
				get 
				{
					return _backup_DayOfMonth_SelectDay;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_DefineBackupName 
			{
				get 
				{
					return _backup_DefineBackupName;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_EnterDBInstanceName 
			{
				get 
				{
					return _backup_EnterDBInstanceName;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_EnterDBPassword 
			{
				get 
				{
					return _backup_EnterDBPassword;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_EnterDBUserName 
			{
				get 
				{
					return _backup_EnterDBUserName;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_Monthly_WindowsXPMessage 
			{
				get 
				{
					return _backup_Monthly_WindowsXPMessage;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_NetworkPath {
				get 
				{
					return _backup_NetworkPath;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_NetworkPath_ConnectionProperties 
			{
				get 
				{
					return _backup_NetworkPath_ConnectionProperties;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_NetworkPath_EnterDomain 
			{
				get 
				{
					return _backup_NetworkPath_EnterDomain;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_NetworkPath_EnterPassword 
			{
				get 
				{
					return _backup_NetworkPath_EnterPassword;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_NetworkPath_EnterUserName 
			{
				get 
				{
					return _backup_NetworkPath_EnterUserName;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_NoScheduleDefined 
			{
				get 
				{
					return _backup_NoScheduleDefined;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_PathLocation_EnterLocalPath 
			{
				get 
				{
					return _backup_PathLocation_EnterLocalPath;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_PathLocation_EnterNetworkPath 
			{
				get 
				{
					return _backup_PathLocation_EnterNetworkPath;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_PathLocation_EnterNetworkPathNotation 
			{
				get 
				{
					return _backup_PathLocation_EnterNetworkPathNotation;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_PathLocation_EnterPath 
			{
				get 
				{
					return _backup_PathLocation_EnterPath;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_SaveSettingsBtn 
			{
				get 
				{
					return _backup_SaveSettingsBtn;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_SelectMaxBackupFileNumber 
			{
				get 
				{
					return _backup_SelectMaxBackupFileNumber;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_TestConnectionSuccessful 
			{
				get 
				{
					return _backup_TestConnectionSuccessful;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_UnsavedChanges 
			{
				get 
				{
					return _backup_UnsavedChanges;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Backup_UnsavedChanges_Tooltip 
			{
				get 
				{
					return _backup_UnsavedChanges_Tooltip;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey BackupHistoryTableFilter_History_Empty 
			{
				get 
				{
					return _backupHistoryTableFilter_History_Empty;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_BackupJobFailed 
			{
				get 
				{
					return _enum_StatusIcon_BackupJobFailed;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_BackupJobSuccessFileExist 
			{
				get 
				{
					return _enum_StatusIcon_BackupJobSuccessFileExist;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_BackupJobSuccessFileNotExist 
			{
				get 
				{
					return _enum_StatusIcon_BackupJobSuccessFileNotExist;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_CheckingIfFileExist 
			{
				get 
				{
					return _enum_StatusIcon_CheckingIfFileExist;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_None 
			{
				get 
				{
					return _enum_StatusIcon_None;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_RestoreJobFailed 
			{
				get 
				{
					return _enum_StatusIcon_RestoreJobFailed;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Enum_StatusIcon_RestoreJobSuccess 
			{
				get 
				{
					return _enum_StatusIcon_RestoreJobSuccess;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey NetworkPath_Validity 
			{
				get 
				{
					return _networkPath_Validity;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_Confirmation 
			{
				get 
				{
					return _restore_Confirmation;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_EnterAdminPassword 
			{
				get 
				{
					return _restore_EnterAdminPassword;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_EnterAdminUserName 
			{
				get 
				{
					return _restore_EnterAdminUserName;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_PathLocation_EnterPath 
			{
				get 
				{
					return _restore_PathLocation_EnterPath;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_RestoreSource_InformationMessage 
			{
				get 
				{
					return _restore_RestoreSource_InformationMessage;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_RestoreSource_SelectBackupSource 
			{
				get 
				{
					return _restore_RestoreSource_SelectBackupSource;     
				} 
			}
			public static Qiagen.ApplicationFramework.Internationalization.MessageKey Restore_RestoreSuccessful 
			{
				get 
				{
					return _restore_RestoreSuccessful;     
				} 
			}
		}
		#endregion
	}
}
