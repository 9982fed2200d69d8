/*
 * Runs backup checks on a worker thread and reports each outcome as a completed event.
 * StartService passes the payload to the base thread machinery, which builds a BackupProcessWorker
 * through CreateWorkerThread; DoWork then acts on the payload's command. Saving settings checks
 * the database first, then the storage location, and stores the settings only if both pass.
 * Handled failures are sent as completed events carrying a QiagenException and a false success
 * flag, so one run normally ends in exactly one completed event.
 */
#define CODE_ANALYSIS
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Composite.Events;
using Unity;
using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using Qiagen.ApplicationFramework.Foundation.Logging;
using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
using Qiagen.ApplicationFramework.Internationalization;
using RGAMBackupTool.DataTypes;
using RGAMBackupTool.Events;
using RGAMBackupTool.ObjectModel;
using RGAMBackupTool.ToolUtility;
using System.IO;
using System.Net;
using Microsoft.Win32.TaskScheduler;
using RGAMBackupTool.ToolUtility.Services.Helper;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.Exceptions;
using static RGAMBackupTool.Resources.ErrorMessages;
using RGAMBackupTool.Resources;
namespace RGAMBackupTool.Services
{
	public class BackupProcessService : AsyncServiceBase, IBackupProcessService
	{
		private readonly IUnityContainer unityContainer;
		public BackupProcessService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger, IDispatcher dispatcher, IUnityContainer container)
			: base(eventAggregator, logger, dispatcher)
		{
			unityContainer = container;
		}
		public void StartService(ServiceHandle handle, BackupPayload payload)
		{
			StartThread(handle, payload);
		}
		/// <summary>
		/// Always returns false.
		/// </summary>
		protected override bool IsBusy
		{

			get { return false; }
		}
		protected override IWorkerThread CreateWorkerThread(ServiceHandle handle)
		{
			// The container is passed on so the worker can resolve the SQL connection and backup
			// management services while it runs.
			return new BackupProcessWorker("BackupProcessThread", handle, base.EventAggregator, base.Dispatcher, base.Logger,unityContainer);
		}
		private class BackupProcessWorker : WorkerThreadBase<BackupProcessCompletedEvent, BackupProcessCompletedArgs, BackupProcessProgressEvent, BackupProcessProgressArgs>
		{
			private readonly IUnityContainer unityContainer;
			public BackupProcessWorker(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher, IQiagenLoggerFacade logger , IUnityContainer container)
				: base(name, handle, eventAggregator, dispatcher, logger)
			{
			unityContainer = container;
			}
			public override void DoWork(object data)
			{
				var backupDetails = data as BackupPayload;
				// The cast assumes the data is a BackupPayload; any other object yields null, and
				// reading Command then throws.
				switch (backupDetails.Command)
				{
					case CommandMode.TestConnection:						
						TestConnection(backupDetails.TaskInformation);
						break;
					case CommandMode.TestNetworkPath:
						// On failure TestNetworkPath has already sent its own completed event, so
						// only success is reported here.
						if (TestNetworkPath(backupDetails.TaskInformation))
						{
							SendCompletedEvent(new BackupProcessCompletedArgs(null, ShouldStop(), Handle, true));
						}
						break;
					case CommandMode.SaveSettings:
						SaveSettings(backupDetails.TaskInformation);
						break;
					default:
						break;
				}
			}

			/// <summary>
			/// Every exception is wrapped under the network path error key with the original
			/// message as its argument, whatever its source; a null exception yields an empty
			/// QiagenException.
			/// </summary>
			protected override BackupProcessCompletedArgs CreateExceptionArguments(Exception ex)
			{
				if (ex != null)
				{
					var message = new QiagenMessage((Resources.ErrorMessages.MessageKeys.Backup_NetworkPathError), new[] { ex.Message });
					var exception = new QiagenException(message, ex);
					return new BackupProcessCompletedArgs(exception, false, Handle, false);
				}
				else
				{
					return new BackupProcessCompletedArgs(new QiagenException(), false, Handle, false);
				}
			}
			private void TestConnection(BackupTaskInformation taskInformation)
			{
				try
				{
					// With null task information nothing is checked and no completed event is
					// sent.
					if (taskInformation != null)
					{
						CheckDatabaseConnection(taskInformation);
						SendCompletedEvent(new BackupProcessCompletedArgs(null, ShouldStop(), Handle, true));
					}
				}
				catch (DatabaseServiceToolException ralsaTraException)
				{
					MessageKey messageKey;
					// The catch can only be reached after the null check passed, so BackupSource
					// is safe to read here. The source label picks which message key wraps the
					// database error text.
					if (taskInformation.BackupSource.Equals(Resources.Labels.Backup_RGAMInstanceTxt))
					{
						messageKey = MessageKeys.Backup_RGAMDefaultInstance_TestConnection;
					}
					else
					{
						messageKey = MessageKeys.Backup_TestConnection_ErrorMessage;
					}

					var message = new QiagenMessage(messageKey, new[] { ralsaTraException.MessageWrapper });
					var exception = new QiagenException(message);
					SendCompletedEvent(new BackupProcessCompletedArgs(exception, ShouldStop(), Handle, false));
				}
			}

			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
				Justification = "RV:I want to catch a general exception because multiple types can occur.")]
			private bool TestNetworkPath(BackupTaskInformation taskInformation)
			{
				// Test-Connection checks if network path is valid
				try
				{
					// The helper holds the network connection open with the given credentials only
					// for the duration of the writable check; it is disposed before the caller
					// reports success.
					using (new NetworkConnectionHelper(taskInformation.PathLocation, new NetworkCredential(taskInformation.BackupLocationUser, taskInformation.BackupLocationPassword, taskInformation.BackupLocationDomain)))
					{
						// Test-Path checks write permissions on network path
						if (!IsDirectoryWritable(taskInformation.PathLocation))
						{
							SendServiceCompletedEvent(MessageKeys.Backup_PathLocation_WritePermission);
							return false;
						}
					}
					return true;
				}
				catch (Win32Exception win32Ex)
				{
					SendServiceCompletedEvent(MessageKeys.Backup_PathLocation_NetworkPath_NotExists);
				}
				catch (Exception ex)
				{
					SendCompletedEvent(CreateExceptionArguments(ex));
				}

				// Reached only after one of the catches has already sent a failure event.
				return false;
			}
			private static bool IsDirectoryWritable(string dirPath)
			{
				bool result = false;
				try
				{
					// A randomly named file with a one-byte buffer and DeleteOnClose proves write
					// access and is removed as soon as it is disposed. Only
					// UnauthorizedAccessException becomes false; other IO errors go to the caller.
					using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose)) { result = true; }
				}
				catch (UnauthorizedAccessException)
				{
					result = false;
				}

				return result;
			}

			private void SaveSettings(BackupTaskInformation taskInformation)
			{
				try
				{
					// The database is checked before the path, so a database failure is reported
					// even if the path is also wrong.
					CheckDatabaseConnection(taskInformation);
					bool locationValid = false;
					if (taskInformation.IsNetworkPath)
					{
						// Neither path test sends a success event, so the single success event
						// below follows the save.
						locationValid = TestNetworkPath(taskInformation);
					}
					else
					{
						locationValid = TestLocalPath(taskInformation.PathLocation);
					}
					// If the location is invalid, the path test has already sent the failure
					// event, so nothing more is sent here.
					if (locationValid)
					{
						var backupSettingsService = unityContainer.Resolve<IBackupManagementService>();
						backupSettingsService.SaveBackupSetting(taskInformation);
						SendCompletedEvent(new BackupProcessCompletedArgs(null, ShouldStop(), Handle, true));
					}
				}
				catch (DatabaseServiceToolException ex)
				{					
					// The database error detail is dropped; only the fixed message key is
					// reported.
					var message = new QiagenMessage(MessageKeys.RGAMBackupTool_SaveBackupSettingsDialog_TestConnection);
					var exception = new QiagenException(message);
					SendCompletedEvent(new BackupProcessCompletedArgs(exception, ShouldStop(), Handle, false));
				}
			}

			private void CheckDatabaseConnection(BackupTaskInformation taskInformation)
			{
				var sqlConnectionService = unityContainer.Resolve<ISqlConnectionService>();
				// Any DatabaseServiceToolException raised by this call is caught by the calling
				// method.
				sqlConnectionService.CheckDatabaseConnection(taskInformation.DBInstanceName, String.Empty, taskInformation.DBUserName, taskInformation.DBPassword, DatabaseToolServiceMode.Backup);
				
			}
			private void SendServiceCompletedEvent(MessageKey messageKey)
			{
				var message = new QiagenMessage(messageKey);
				var exception = new QiagenException(message);
				SendCompletedEvent(new BackupProcessCompletedArgs(exception, ShouldStop(), Handle, false));
			}

			private bool TestLocalPath(string path)
			{
				// Checking existence first gives a missing directory the storage location message
				// instead of an IO exception from the write probe.
				if (!Directory.Exists(path))
				{
					SendServiceCompletedEvent(MessageKeys.RGAMBackupTool_SaveBackupSettingsDialog_StorageLocation);
					return false;
				}
				if (!IsDirectoryWritable(path))
				{
					SendServiceCompletedEvent(MessageKeys.Backup_PathLocation_WritePermission);
					return false;
				}
				return true;
			}
		}

	}
}
