/*
 * Holds the editable backup settings (TaskDetails) for the backup screen and tracks unsaved edits
 * in isDirty. OnPrepare loads the saved settings or defaults, and OnActivate re-reads scheduler
 * state unless the user has unsaved edits. Every change event from the model goes through
 * TaskInformation_PropertyChanged, which marks the page dirty, resets the flags that depend on the
 * changed field, revalidates and re-evaluates the six commands. Backup, path test, connection test
 * and save each subscribe a one-shot handler to an aggregator event, show the busy dialog and
 * start a service; the handler unsubscribes itself, closes the dialog, reports the outcome and
 * updates the model's flags. Messages merges stored validation results, information messages, the
 * model's own validation and an unsaved-changes warning.
 */
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;
using Qiagen.ApplicationFramework.Internationalization;
using Qiagen.ApplicationFramework.Presentation.Commands;
using Qiagen.ApplicationFramework.Presentation.Dialogs;
using Qiagen.ApplicationFramework.Presentation.Dialogs.Files;
using Qiagen.ApplicationFramework.Presentation.Dialogs.Progress;
using Qiagen.ApplicationFramework.Presentation.Environments;
using Qiagen.ApplicationFramework.Presentation.MVVM;
using Qiagen.Theme.Utility;
using RGAMBackupTool.Events;
using RGAMBackupTool.ObjectModel;
using RGAMBackupTool.Services;
using RGAMBackupTool.Services.Helper;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using RGAMBackupTool.Utility.TaskScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;

namespace RGAMBackupTool.Dialogs.Backup
{
    /// <summary>
    /// This class implements the view-model for the backup environment.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063", Justification = "TK: The IDisposable interface is implemented in the base class.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TK: This is fine for a method that simply registers classes with the container.")]
    public class BackupEnvironmentViewModel : EnvironmentViewModelBase, IBackupEnvironmentViewModel
    {
        #region [Private Member Variables]

        /// <summary>
        /// Validation messages from the last ValidatePage call; the Messages getter copies from
        /// this list and never hands it out directly.
        /// </summary>
        private readonly IQiagenObservableCollection<MessageItem> messages;
        private readonly IBackupInputValidator inputValidator;
        private readonly ISaveFileDialogViewModel saveFileDialogViewModel;
        private readonly IBusyDialogViewModel busyDialogViewModel;
        private readonly IBackupManagementService managementservice;
        private readonly IErrorDialogViewModel errorDialogViewModel;
        private readonly IInformationDialogViewModel informationDialogViewModel;
        private readonly IConfirmationDialogViewModel confirmationDialogViewModel;
        private readonly ILogHelperService loghelperService;
        /// <summary>
        /// A counter rather than a flag, so nested ExecuteWOPropertyChanged calls keep suppression
        /// on until the outermost one returns; while it is above zero,
        /// TaskInformation_PropertyChanged ignores every model change.
        /// </summary>
        private int supressNotificationCount = 0;
        /// <summary>
        /// Backing field of TaskDetails. It is also passed by ref to GetTaskInformationByTaskName,
        /// and a write made through that ref skips the TaskDetails setter, so RemoveHandler and
        /// AddHandler are not called for it.
        /// </summary>
        private BackupTaskInformation taskInformation;
        private ITaskSchedulerWrapper taskSchedulerWrapper;

        /// <summary>
        /// Set by any unsuppressed model change and cleared after preparation, a successful save
        /// and a restore. It blocks reloading in Refresh, disables CreateBackup, enables Save and
        /// Restore, and adds the unsaved-changes warning to Messages.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Full type name, passed as the module argument when scheduler errors are logged.
        /// </summary>
        private string moduleName;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupEnvironmentViewModel"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        /// <param name="inputValidator">The backup input validator.</param>
        /// <param name="managementService">The backup management service.</param>
        /// <param name="saveFileDialogViewModel">Folder dialog.</param>
        /// <param name="errorDialogViewModel">Error dialog.</param>
        /// <param name="informationDialogViewModel">Information dialog.</param>
        /// <param name="confirmationDialogViewModel">Confirmation dialog.</param>
        /// <param name="logHelperService">Log helper service.</param>
        /// <param name="taskSchedulerWrapper">Task scheduler wrapper.</param>
        public BackupEnvironmentViewModel(IUnityContainer container, IBackupInputValidator inputValidator,
            IBackupManagementService managementService, ISaveFileDialogViewModel saveFileDialogViewModel,
            IErrorDialogViewModel errorDialogViewModel, IInformationDialogViewModel informationDialogViewModel,
            IConfirmationDialogViewModel confirmationDialogViewModel, ILogHelperService logHelperService,
            ITaskSchedulerWrapper taskSchedulerWrapper)
            : base(container)
        {
            // The only collection created here; the other collaborators are injected or resolved.
            this.messages = new QiagenObservableCollection<MessageItem>();
            this.inputValidator = inputValidator;
            this.managementservice = managementService;
            this.saveFileDialogViewModel = saveFileDialogViewModel;
            // Resolved from the container rather than taken as a constructor parameter like the
            // other dialogs.
            this.busyDialogViewModel = container.Resolve<IBusyDialogViewModel>();
            this.errorDialogViewModel = errorDialogViewModel;
            this.informationDialogViewModel = informationDialogViewModel;
            this.confirmationDialogViewModel = confirmationDialogViewModel;
            this.loghelperService = logHelperService;
            this.taskSchedulerWrapper = taskSchedulerWrapper;
            this.moduleName = typeof(BackupEnvironmentViewModel).FullName;
            this.DisplayName = RGAMBackupTool.Resources.Labels.BackupEnvironmentViewModel_Label;
            // Commands must exist before OnPrepare or OnActivate calls
            // ReevaluateCommandsCanExecute, which raises CanExecuteChanged on each of them.
            this.CreateLocalCommands();
        }

        #endregion

        #region Protected and Overridden Methods 

        /// <summary>
        /// Each activation re-reads scheduler state (skipped while there are unsaved edits),
        /// republishes TaskDetails, revalidates and refreshes command states.
        /// </summary>
        override protected void OnActivate()
        {
            base.OnActivate();
            Refresh();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Method called within the overridden OnPrepare method which perform the necessary contractual steps to ensure the View Model is 
        /// ready for activation.
        /// </summary>
        override protected void OnPrepare()
        {
            // Loading falls back to defaults on an QiagenException or a null result, so
            // TaskDetails is never null after preparation.
            base.OnPrepare();
            // ReadBackupSetting can fail with a QiagenException or return null; both cases end in
            // the defaults branch of the finally block.
            try
            {
                this.TaskDetails = managementservice.ReadBackupSetting();
            }
            catch(QiagenException)
            {
                // Forces the finally block to fall back to defaults.
                this.TaskDetails = null;
            }
            finally
            {
                // The finally block also runs when an exception other than QiagenException
                // escapes, so defaults are assigned before that exception propagates.
                if (this.TaskDetails == null)
                {
                    this.TaskDetails = managementservice.CreateDefaultTaskInformation();
                }
                // Refresh sees the old isDirty value. On a first preparation that value is false,
                // so scheduler information is read into the newly loaded model.
                this.Refresh();
                this.ReevaluateCommandsCanExecute();
                // Raises the password events so subscribers can refresh their password fields from
                // the loaded model.
                this.TriggerUpdatePassword();
                this.TriggerUpdateNetworkPassword();
                // Cleared last: if writes during Refresh raise change events on the model, the
                // handler marks the page dirty, and this reset keeps a freshly loaded page clean.
                this.isDirty = false;
            }
        }

        /// <summary>
        /// Shared by OnActivate and OnPrepare: it reloads scheduler data only while there are no
        /// unsaved edits, then forces bindings and messages to update.
        /// </summary>
        private void Refresh()
        {
            if (!this.isDirty)
            {
                // Skipped while dirty so scheduler data does not overwrite the user's pending
                // edits.
                this.taskSchedulerWrapper.GetTaskInformationByTaskName(ref this.taskInformation);
            }
            // Raised even when the instance has not changed, so bindings re-read fields that the
            // wrapper may have filled in.
            this.OnPropertyChanged(PropertyNames.TaskDetails);
            ValidatePage();
        }

        #endregion

        #region [Dependency Property TaskDetails]

        /// <summary>
        /// Gets or sets the TaskDetails property. This dependency property 
        /// indicates Task Details.
        /// </summary>
        public BackupTaskInformation TaskDetails
        {
            get { return this.taskInformation; }
            set
            {
                // When the value compares equal to the current one, nothing happens, so the same
                // model never gets a second handler.
                if (this.taskInformation != value)
                {
                    // Remove handlers subscribed for previous model.
                    this.RemoveHandler();
                    // The old model is unsubscribed before the swap and the new one subscribed
                    // after it, so at most the current model is wired to
                    // TaskInformation_PropertyChanged.
                    this.taskInformation = value;
                    
                    // Attach handlers subscribed for the new model.
                    this.AddHandler();

                    // Only the view-model's own TaskDetails notification is raised here; isDirty
                    // and validation are not touched by a swap.
                    this.OnPropertyChanged(PropertyNames.TaskDetails);
                }
            }
        }
        #endregion

        #region [Dependency Property Messages]

        /// <summary>
        /// Gets the Messages property. This dependency property indicates messages.
        /// </summary>
        public IQiagenObservableList<MessageItem> Messages
        {
            // Builds a new list on every read: the stored validation messages, then information
            // messages, then model validation results whose MessageOnly text is not already
            // present, then the unsaved-changes warning when dirty. Example: stored "A", model
            // results "A" and "B", dirty page gives A, info messages, B, warning.
            get
            {
                // A fresh list per read, so changes a caller makes to it never reach the stored
                // messages.
                var list = new QiagenObservableList<MessageItem>();

                // Initially copy the current state of validation messages.
                foreach (var messageItem in this.messages)
                {
                    list.Add(messageItem);
                }

                // Add information messages.
                this.inputValidator.AddInformationMessages(list, this.TaskDetails);

                // Add validation messages after filtering on duplicates.
                if (this.TaskDetails != null)
                {
                    // Model validation runs only for a non-null model, but AddInformationMessages
                    // above receives TaskDetails even when it is null.
                    var results = this.TaskDetails.Validate();
                    foreach (var validationResult in results)
                    {
                        var messageItem = ValidationResultConverter.ConvertToMessageItem(validationResult);
                        // Compares text only, against everything already in the list, including
                        // information messages and results added earlier in this loop.
                        if (list.All(vem => vem.MessageOnly != messageItem.MessageOnly))
                        {
                            list.Add(messageItem);
                        }
                    }
                }

                // The warning is appended last and is not part of the duplicate check.
                if (isDirty)
                {
                    // Wraps the unsaved-changes message in a ValidationResult so it passes through
                    // the same converter as real validation results.
                    ValidationResult validationResult = new ValidationResult(
                                                               new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_UnsavedChanges),
                                                               null,
                                                               null,
                                                               RGAMBackupTool.Resources.Labels.Warning,
                                                               null);

                    list.Add(ValidationResultConverter.ConvertToMessageItem(validationResult));
                }

                return list;
            }
        }
        #endregion

        #region [Dependency Property CreateBackupCommand]

        /// <summary>
        /// Gets or sets the CreateBackupCommand property.
        /// </summary>
        public QiagenCommand CreateBackupCommand { get; private set; }
        #endregion
        #region [Dependency Property BrowseCommand]

        /// <summary>
        /// Gets or sets the BrowseCommand property.
        /// </summary>
        public QiagenCommand BrowseCommand { get; private set; }
        #endregion

        #region [Dependency Property TestCommand]

        /// <summary>
        /// Gets or sets the TestCommand property.
        /// </summary>
        public QiagenCommand TestCommand { get; private set; }
        #endregion

        #region [Dependency Property TestConnectionCommand]

        /// <summary>
        /// Gets or sets the TestConnectionCommand property.
        /// </summary>
        public QiagenCommand TestConnectionCommand { get; private set; }
        #endregion

        #region [Dependency Property SaveSettingsCommand]

        /// <summary>
        /// Gets or sets the SaveSettingsCommand property.
        /// </summary>
        public QiagenCommand SaveSettingsCommand { get; private set; }
        #endregion

        #region [Dependency Property RestoreSettingsCommand]

        /// <summary>
        /// Gets or sets the RestoreSettingsCommand property.
        /// </summary>
        public QiagenCommand RestoreSettingsCommand { get; private set; }
        #endregion

        #region Public Event Handlers

        /// <summary>
        /// Raised by TriggerClearPassword when DBPassword becomes null or empty after an edit.
        /// </summary>
        public event EventHandler ClearPasswordField;

        /// <summary>
        /// Raised after preparation and after a restore, once the model has been replaced.
        /// </summary>
        public event EventHandler UpdatePasswordField;

        /// <summary>
        /// Raised by TriggerClearNetworkPassword when BackupLocationPassword becomes null or empty
        /// after an edit.
        /// </summary>
        public event EventHandler ClearNetworkPasswordField;

        /// <summary>
        /// Raised together with UpdatePasswordField after preparation and restore.
        /// </summary>
        public event EventHandler UpdateNetworkPasswordField;

        #endregion

        #region Private Methods

        /// <summary>
        /// Null-safe, because TaskDetails can be assigned null.
        /// </summary>
        private void AddHandler()
        {
            if (this.taskInformation != null)
            {
                this.taskInformation.PropertyChanged += this.TaskInformation_PropertyChanged;
            }
        }

        /// <summary>
        /// Must run before the model reference changes, or the old model would keep calling the
        /// handler.
        /// </summary>
        private void RemoveHandler()
        {
            if (this.taskInformation != null)
            {
                this.taskInformation.PropertyChanged -= this.TaskInformation_PropertyChanged;
            }
        }

        /// <summary>
        /// Runs the input validator with notifications suppressed. Change events the model raises
        /// during validation are therefore ignored rather than marking the page dirty and
        /// re-entering ValidatePage through the handler.
        /// </summary>
        private void ValidatePage()
        {
            ValidationResults results = null;

            // The lambda assigns the local variable, so the results are available after
            // suppression ends.
            this.ExecuteWOPropertyChanged(() => results = inputValidator.Validate(this.TaskDetails));

            // Publishing happens outside suppression; RefreshMessages raises only the view-model's
            // own Messages notification.
            this.RefreshMessages(results);
        }

        private void RefreshMessages(ValidationResults results)
        {

            // Distinct uses MessageItem's own equality, which is stricter than the MessageOnly
            // text check in the Messages getter.
            List<MessageItem> messageItems = results.ConvertToMessageItems().Distinct().ToList();

            // Clear existing list.
            this.messages.Clear();

            // Add info and error messages.
            this.messages.AddRange(messageItems);

            // Let the messages property knows about the update.
            this.OnPropertyChanged(PropertyNames.Messages);
        }

        /// <summary>
        /// Increments the counter before the action and decrements it after, so the handler skips
        /// only events raised while the action runs.
        /// </summary>
        private void ExecuteWOPropertyChanged(Action action)
        {
            // Increment the count to specify additional "Property Changed Notification" to be supressed.
            this.supressNotificationCount++;
            action.Invoke();

            // Decrement the count to specify additional "Property Changed Notification" to be enable.
            this.supressNotificationCount--;
        }

        /// <summary>
        /// Processing order: return if suppressed, mark dirty, reset dependent fields and flags for
        /// the changed property, then revalidate and refresh command states once at the end.
        /// </summary>
        private void TaskInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Check whether count for supress "Property Changed Notification" is
            // greater than zero.
            if (this.supressNotificationCount > 0)
            {
                // Suppressed events neither mark the page dirty nor trigger revalidation.
                return;
            }

            // Any unsuppressed change marks the page dirty, including changes to status flags that
            // the completion handlers write.
            this.isDirty = true;

            // Check whether BackupSource property has been modified.
            if (e.PropertyName.Equals(PropertyNames.BackupSource))
            {
                // The reset assignments are not suppressed, so when the model raises change events
                // for them, this handler runs again for DBInstanceName, DBUserName and DBPassword
                // before this call continues.
                this.OnRGAMInstance_ResetCustomServerSettings();
            }

            // Check whether DBPassword property has been modified.
            if (e.PropertyName.Equals(PropertyNames.DBPassword))
            {
                // If the password is empty then clear out password.
                if (string.IsNullOrEmpty(this.TaskDetails.DBPassword))
                {
                    // Lets the view clear a password field that still shows a value the model no
                    // longer holds.
                    TriggerClearPassword();
                }
            }     
            
            // A change to source, instance, user or password invalidates any earlier successful
            // connection test, so it must be run again.
            if (e.PropertyName.Equals(PropertyNames.BackupSource) || e.PropertyName.Equals(PropertyNames.DBInstanceName) || e.PropertyName.Equals(PropertyNames.DBUserName) || e.PropertyName.Equals(PropertyNames.DBPassword))
            {
                TaskDetails.IsConnectionCheckSuccessful = false;
            }

            // Check whether the backup location is a network path.
            if (this.TaskDetails.IsNetworkPath)
            {
                // Check whether Address property or Cridentials has been modified.
                if (e.PropertyName.Equals(PropertyNames.PathLocation) || e.PropertyName.Equals(PropertyNames.BackupLocationUserName) || e.PropertyName.Equals(PropertyNames.BackupLocationDomain) || e.PropertyName.Equals(PropertyNames.BackupLocationPassword))
                {
                    // Network path test state is reset only while the location is a network path.
                    // Editing a local path leaves IsNetworkPathTested alone.
                    this.TaskDetails.IsNetworkPathTested = false;
                }
            }

            // Check whether Password property has been modified.
            if (e.PropertyName.Equals(PropertyNames.BackupLocationPassword))
            {
                if (string.IsNullOrEmpty(this.TaskDetails.BackupLocationPassword))
                {
                    // Same pattern as the database password: an empty model value clears the
                    // network password field.
                    TriggerClearNetworkPassword();
                }
            }                
            //If EnableWeekly is unchecked, Selected days also need to be cleared.
            if (e.PropertyName.Equals(PropertyNames.IsWeeklyTask))
            {
                if (!this.TaskDetails.IsWeeklyTask)
                {
                    // A chained assignment that sets all seven day flags to false when weekly
                    // scheduling is switched off.
                    this.TaskDetails.IsMondaySelected = this.TaskDetails.IsTuesdaySelected = this.TaskDetails.IsWednesdaySelected = this.TaskDetails.IsThursdaySelected =
                    this.TaskDetails.IsFridaySelected = this.TaskDetails.IsSaturdaySelected = this.TaskDetails.IsSundaySelected = false;
                }
            }
            //if EnableMonthly is unchecked, Selected month need to be unchecked
            if (e.PropertyName.Equals(PropertyNames.IsMonthlyTask))
            {
                if (!this.TaskDetails.IsMonthlyTask)
                {
                    // The day of month is cleared to an empty string, not null, when monthly
                    // scheduling is switched off.
                    this.TaskDetails.DayOfMonth = string.Empty;
                }
            }
            // Runs once per change event, after all dependent fields have been adjusted.
            this.ValidatePage();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// If BackupSource matches the RGAM instance label, ignoring case, the instance name
        /// becomes the default RGAM server instance; any other source empties it. User name and
        /// password are cleared in both cases.
        /// </summary>
        private void OnRGAMInstance_ResetCustomServerSettings()
        {
            if (TaskDetails.BackupSource.Equals(RGAMBackupTool.Resources.Labels.Backup_RGAMInstanceTxt, StringComparison.OrdinalIgnoreCase))
            {
                this.TaskDetails.DBInstanceName = RGAMBackupTool.ToolUtility.Resources.Labels.DefaultRGAMServerInstance;                
            }
            else
            {
                TaskDetails.DBInstanceName = string.Empty;
            }
            // Credentials from the previous source are always discarded.
            this.TaskDetails.DBUserName = string.Empty;
            this.TaskDetails.DBPassword = string.Empty;
        }

        /// <summary>
        /// Returns an empty string when the dialog is not confirmed with OK; the dialog opens at
        /// the user's documents folder.
        /// </summary>
        private string ShowSelectFolderDialog()
        {
            var path = string.Empty;

            // Display dialog for user to select folder location.
            if (this.saveFileDialogViewModel.ShowDialogToSelectDirectoryPath(
                RGAMBackupTool.Resources.Labels.Backup_StorageLocation_Label,
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)) == MessageBoxResult.OK)
            {
                path = this.saveFileDialogViewModel.SelectedPath;

                // Check for the root directory.
                if (path.EndsWith(System.IO.Path.VolumeSeparatorChar.ToString(),
                    StringComparison.OrdinalIgnoreCase))
                {
                    // Replace separator char with directory separator char.
                    path = path.Replace(System.IO.Path.VolumeSeparatorChar,
                        System.IO.Path.DirectorySeparatorChar);
                }
            }

            return path;
        }

        /// <summary>
        /// A backup can run only when the input is valid and has been saved, because the tool is
        /// pointed at the saved configuration file, not at the in-memory model.
        /// </summary>
        private bool OnCreateBackupCommandCanExecute(EmptyCommandArgument obj)
        {
            return this.TaskDetails.IsValidInput && !this.isDirty;
        }

        private void OnCreateBackupCommand(EmptyCommandArgument obj)
        {		   
            // The tool path and its single argument, the configuration file path, both come from
            // the path resolver.
            var pathResolver = this.Container.Resolve<IPathResolver>();
            var payload = new DBServiceToolExecutionPayload()
            {
                DBServiceToolExePath = pathResolver.DBServiceToolFilePath,
                Arguments = System.IO.Path.Combine(pathResolver.BackupConfigurationFolderPath, pathResolver.BackupConfigurationFileName)
            };

            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            // Subscribed before the service starts so the completion event cannot be missed;
            // OnBackupCompleted removes the subscription.
            eventAggregator.GetEvent<DBServiceToolExecutionCompletedEvent>().Subscribe(this.OnBackupCompleted);

            // The busy dialog stays open until OnBackupCompleted closes it.
            this.busyDialogViewModel.Show(RGAMBackupTool.Resources.Labels.RGAMBackupTool_ExecutingBackupJob);

            var service = this.Container.Resolve<IDBServiceToolExecutionService>();
            // The outcome is handled in OnBackupCompleted through the event subscribed above, not
            // here.
            service.CreateAsync(new ServiceHandle(), payload);            
        }

        /// <summary>
        /// Success needs both no error and Success set. Otherwise the reason is chosen as follows:
        /// the exception message if there is one; else, when a start time is present, the Status of
        /// the newest history job starting at or after that time; else the generic failure text.
        /// </summary>
        private void OnBackupCompleted(DBServiceToolExecutionCompletedArgs args)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            // Unsubscribing first makes each subscription handle exactly one completion.
            eventAggregator.GetEvent<DBServiceToolExecutionCompletedEvent>().Unsubscribe(this.OnBackupCompleted);

            this.busyDialogViewModel.Close();

            if (args.Error == null && args.Success)
            {
                var message = new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_BackupSuccessful);
                informationDialogViewModel.ShowInformation(message, RGAMBackupTool.Resources.Labels.Information);
            }
            else
            {
                // Default error reason is set in case an exception occured for some reason
                // or the files were not created by the backups tool.
                var errorReason = RGAMBackupTool.Resources.ErrorMessages.RGAMBackupTool_BackupFailed_WithoutReason;
                if (args.Error != null)
                {
                    errorReason = args.Error.Message;
                }
                if (args.Error == null)
                {
                    // Example: process start 10:00, history jobs at 09:00 and 10:05; only the
                    // 10:05 job qualifies and its Status becomes the reason. With no qualifying
                    // job, the generic text is used.
                    if (args.StartTimeOfProcess != null)
                    {
                        var backupHistoryService = this.Container.Resolve<IBackupHistoryService>();
                        var backupHistory = backupHistoryService.ReadBackupHistoryFromXml();

                        var backupJobs = backupHistory.BackupJobs.Where(x => (x.StartTime >= args.StartTimeOfProcess))
                            .OrderByDescending(x => (x.StartTime));

                        errorReason = backupJobs.Any() ? backupJobs.First().Status :
                            RGAMBackupTool.Resources.ErrorMessages.RGAMBackupTool_BackupFailed_WithoutReason;
                    }
                }
                // The chosen reason is inserted into the failure message shown in the error
                // dialog.
                var errorMessageToShow = new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.RGAMBackupTool_BackupFailedDialog_Reason, errorReason);
                this.errorDialogViewModel.ShowError(errorMessageToShow, RGAMBackupTool.Resources.ErrorMessages.RGAMBackupTool_BackupFailedDialog_Header);
            }
        }

        /// <summary>
        /// Browsing is always enabled.
        /// </summary>
        private bool OnBrowseCommandCanExecute(EmptyCommandArgument obj)
        {
            return true;
        }

        private void OnBrowseCommand(EmptyCommandArgument obj)
        {
            // A cancelled dialog yields an empty path, which leaves PathLocation unchanged.
            var path = this.ShowSelectFolderDialog();
            if (!string.IsNullOrEmpty(path))
            {
                // Setting the path raises the model's change event, which marks the page dirty and
                // resets network path test state if the location is a network path.
                TaskDetails.PathLocation = path;
            }
        }

        /// <summary>
        /// Testing is possible only once the model reports a valid network path.
        /// </summary>
        private bool OnTestCommandCanExecute(EmptyCommandArgument obj)
        {
            return this.TaskDetails.IsNetworkPathValid;
        }

        private void OnTestCommand(EmptyCommandArgument obj)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            // Test, save and connection test share BackupProcessCompletedEvent. Each subscribes
            // its own handler, and that handler removes itself on the first delivery.
            eventAggregator.GetEvent<BackupProcessCompletedEvent>().Subscribe(this.OnTestNetworkPathCompleted);

            this.busyDialogViewModel.Show(RGAMBackupTool.Resources.Labels.Backup_TestingNetworkPath);

            var service = this.Container.Resolve<IBackupProcessService>();
            var payload = new BackupPayload()
            {
                Command = RGAMBackupTool.DataTypes.CommandMode.TestNetworkPath,
                TaskInformation = this.TaskDetails
            };

            // The service receives the live model instance, not a copy made here.
            service.StartService(new ServiceHandle(), payload);
        }

        /// <summary>
        /// With no error and a false Result, no dialog is shown and the path flags keep their
        /// previous values.
        /// </summary>
        private void OnTestNetworkPathCompleted(BackupProcessCompletedArgs args)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<BackupProcessCompletedEvent>().Unsubscribe(this.OnTestNetworkPathCompleted);

            this.busyDialogViewModel.Close();

            if (args.Error == null && args.Result)
            {
                var message = new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath);
                this.informationDialogViewModel.ShowInformation(message, RGAMBackupTool.Resources.Labels.Information);
                // These flag writes are not suppressed, so any change events they raise reach
                // TaskInformation_PropertyChanged.
                this.TaskDetails.IsNetworkPathTested = true;
                this.TaskDetails.IsNetworkPathConnectionValid = true;
            }
            else if (args.Error != null)
            {
                this.errorDialogViewModel.ShowError(args.Error.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
                this.TaskDetails.IsNetworkPathTested = false;
                this.TaskDetails.IsNetworkPathConnectionValid = false;
            }

            // Revalidates after the flags change, so messages and command states reflect the test
            // outcome.
            this.ValidatePage();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Saving requires valid input and unsaved edits; the reverse of the CreateBackup
        /// condition.
        /// </summary>
        private bool OnSaveSettingsCommandCanExecute(EmptyCommandArgument obj)
        {
            return this.TaskDetails.IsValidInput && this.isDirty;
        }

        private void OnSaveSettingsCommand(EmptyCommandArgument obj)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<BackupProcessCompletedEvent>().Subscribe(this.OnSaveSettingsCompleted);

            this.busyDialogViewModel.Show(RGAMBackupTool.Resources.Labels.Backup_SaveSettings);

            var service = this.Container.Resolve<IBackupProcessService>();
            var payload = new BackupPayload()
            {
                Command = RGAMBackupTool.DataTypes.CommandMode.SaveSettings,
                TaskInformation = this.TaskDetails
            };

            // Completion is handled in OnSaveSettingsCompleted.
            service.StartService(new ServiceHandle(), payload);
        }

        /// <summary>
        /// Configures the scheduled task before reporting the save outcome. A scheduler exception
        /// is shown, logged, and causes the save result to go unreported; the busy dialog is closed
        /// in both cases.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "TK:I want to catch a general exception because multiple types can occur.")]
        private void OnSaveSettingsCompleted(BackupProcessCompletedArgs args)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<BackupProcessCompletedEvent>().Unsubscribe(this.OnSaveSettingsCompleted);

            bool createOrUpdateTask = false;
            try
            {
                // An active schedule creates or updates the task; otherwise an existing task is
                // disabled.
                if (this.TaskDetails.IsActivateBackupSchedule)
                {
                    this.taskSchedulerWrapper.CreateOrUpdateTask(this.TaskDetails);
                }
                else
                {
                    this.taskSchedulerWrapper.DisableScheduledTaskIfExists(this.TaskDetails);
                }
                // Reached only when the scheduler call did not throw.
                createOrUpdateTask = true;
            }
            catch (Exception ex)
            {
                var errorMessage = new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_SchedulerTaskConfigurationError);
                this.errorDialogViewModel.ShowError(errorMessage, RGAMBackupTool.Resources.Labels.Error);
                loghelperService.LogError(this.moduleName, RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_SchedulerTaskConfigurationError, ex);
            }

            // Closed after the scheduler work, so the busy dialog covers both the save and the
            // scheduler update.
            this.busyDialogViewModel.Close();

            // When scheduler configuration failed, isDirty stays true and Save remains available.
            if (createOrUpdateTask)
            {
                if (args.Error == null && args.Result)
                {
                    var message = new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_SaveSettingsBtn);
                    informationDialogViewModel.ShowInformation(message, RGAMBackupTool.Resources.Labels.Information);

                    // Only a fully successful save clears isDirty, which enables CreateBackup and
                    // disables Save and Restore.
                    this.isDirty = false;
                }
                else if (args.Error != null)
                {
                    this.errorDialogViewModel.ShowError(args.Error.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
                    // Errors are told apart by message key. Storage location and write-permission
                    // errors reset the network path flags; a test-connection error resets the
                    // connection flags; any other error only shows the dialog.
                    if (args.Error.MessageWrapper.MessageId.Key == RGAMBackupTool.Resources.ErrorMessages.MessageKeys.RGAMBackupTool_SaveBackupSettingsDialog_StorageLocation.Key || args.Error.MessageWrapper.MessageId.Key == RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocation_WritePermission.Key)
                    {
                        this.TaskDetails.IsNetworkPathTested = false;
                        this.TaskDetails.IsNetworkPathConnectionValid = false;
                    }
                    if (args.Error.MessageWrapper.MessageId.Key == RGAMBackupTool.Resources.ErrorMessages.MessageKeys.RGAMBackupTool_SaveBackupSettingsDialog_TestConnection.Key)
                    {
                        this.TaskDetails.IsConnectionCheckSuccessful = false;
                        this.TaskDetails.IsConnectionValid = false;
                    }
                }
            }
            // Runs whether or not the scheduler or the save succeeded.
            this.ValidatePage();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Restore is offered only while there are unsaved edits.
        /// </summary>
        private bool OnRestoreSettingsCommandCanExecute(EmptyCommandArgument obj)
        {
            return this.isDirty;
        }

        /// <summary>
        /// After OK is confirmed, the saved settings replace the edited model. Scheduler data is
        /// read in, password fields are refreshed, test connection is disabled, and the page
        /// returns to clean.
        /// </summary>
        private void OnRestoreSettingsCommand(EmptyCommandArgument obj)
        {
            try
            {
                var result = this.confirmationDialogViewModel.ShowConfirmation(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_Confirmation_RestoreSettingsBtn), RGAMBackupTool.Resources.Labels.Confirmation, ConfirmationDialogType.OkCancel);
                if (result == MessageBoxResult.OK)
                {
                    // Null means no saved settings exist, which is reported as information rather
                    // than as an error.
                    BackupTaskInformation savedTaskInformation = this.managementservice.ReadBackupSetting();

                    if (savedTaskInformation != null)
                    {
                        // The setter moves the handler to the restored instance.
                        this.TaskDetails = savedTaskInformation;
                        // Written through ref, so this bypasses the setter as well as the equality
                        // check.
                        this.taskSchedulerWrapper.GetTaskInformationByTaskName(ref this.taskInformation);
                        this.TriggerUpdatePassword();
                        this.TriggerUpdateNetworkPassword();
                        // The handler is detached while EnableTestConnection is written, so that
                        // write does not mark the page dirty or reset any flags.
                        this.RemoveHandler();
                        this.taskInformation.EnableTestConnection = false;
                        // Raised directly because the handler, which would re-evaluate commands,
                        // is detached at this point.
                        this.TestConnectionCommand.RaiseCanExecuteChanged();
                        this.AddHandler();
                        // Cleared after the handler is re-attached, so the restored state counts
                        // as saved.
                        this.isDirty = false;

                        this.ValidatePage();

                        this.ReevaluateCommandsCanExecute();
                    }
                    else
                    {
                        informationDialogViewModel.ShowInformation(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_BackupSettingsNotFound_RestoreSettingsBtn), RGAMBackupTool.Resources.Labels.Information);
                    }
                }
            }
            catch (QiagenException exc)
            {
                // Only QiagenException is caught, from either the confirmation or the read.
                this.errorDialogViewModel.ShowError(exc.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
            }
        }

        private bool OnTestConnectionCommandCanExecute(EmptyCommandArgument obj)
        {
            // Enabled purely by the model's EnableTestConnection flag, which restore sets to
            // false.
            return this.TaskDetails.EnableTestConnection;
        }

        private void OnTestConnectionCommand(EmptyCommandArgument obj)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<BackupProcessCompletedEvent>().Subscribe(this.OnTestConnectionCompleted);

            this.busyDialogViewModel.Show(RGAMBackupTool.Resources.Labels.Backup_TestingDatabaseConnection);

            var service = this.Container.Resolve<IBackupProcessService>();
            var payload = new BackupPayload()
            {
                Command = RGAMBackupTool.DataTypes.CommandMode.TestConnection,
                TaskInformation = this.TaskDetails
            };

            // Completion is handled in OnTestConnectionCompleted.
            service.StartService(new ServiceHandle(), payload);
        }

        /// <summary>
        /// Mirrors the network path test: success sets both connection flags true, an error sets
        /// both false, and a false Result without an error changes nothing.
        /// </summary>
        private void OnTestConnectionCompleted(BackupProcessCompletedArgs args)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<BackupProcessCompletedEvent>().Unsubscribe(this.OnTestConnectionCompleted);

            this.busyDialogViewModel.Close();

            if (args.Error == null && args.Result)
            {
                var message = new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_TestConnectionSuccessful);
                informationDialogViewModel.ShowInformation(message, RGAMBackupTool.Resources.Labels.Information);
                this.TaskDetails.IsConnectionCheckSuccessful = true;
                this.TaskDetails.IsConnectionValid = true;
            }
            else if (args.Error != null)
            {
                this.errorDialogViewModel.ShowError(args.Error.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
                this.TaskDetails.IsConnectionCheckSuccessful = false;
                this.TaskDetails.IsConnectionValid = false;
            }

            this.ValidatePage();
            this.ReevaluateCommandsCanExecute();
        }

        private void TriggerClearPassword()
        {
            // The handler is copied to a local before the null check, so an unsubscription between
            // the check and the call cannot invoke null. The other trigger methods follow the same
            // pattern.
            var handler = this.ClearPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void TriggerUpdatePassword()
        {
            var handler = this.UpdatePasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void TriggerClearNetworkPassword()
        {
            var handler = this.ClearNetworkPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void TriggerUpdateNetworkPassword()
        {
            var handler = this.UpdateNetworkPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// The CreateBackup, Test, TestConnection and Save predicates read TaskDetails members, so
        /// TaskDetails must be set before they are queried; OnPrepare assigns it before its first
        /// ReevaluateCommandsCanExecute call.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TK: Currently implementation is pending and will be covered in future tasks.")]
        private void CreateLocalCommands()
        {
            this.CreateBackupCommand = new QiagenCommand(this, this.OnCreateBackupCommand, this.OnCreateBackupCommandCanExecute);
            this.BrowseCommand = new QiagenCommand(this, this.OnBrowseCommand, this.OnBrowseCommandCanExecute);
            this.TestCommand = new QiagenCommand(this, this.OnTestCommand, this.OnTestCommandCanExecute);
            this.TestConnectionCommand = new QiagenCommand(this, this.OnTestConnectionCommand, this.OnTestConnectionCommandCanExecute);
            this.SaveSettingsCommand = new QiagenCommand(this, this.OnSaveSettingsCommand, this.OnSaveSettingsCommandCanExecute);
            this.RestoreSettingsCommand = new QiagenCommand(this, this.OnRestoreSettingsCommand, this.OnRestoreSettingsCommandCanExecute);
        }

        /// <summary>
        /// Raises CanExecuteChanged on all six commands. It is called after each change to model
        /// state, validation state or isDirty, so buttons re-query their predicates.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.CreateBackupCommand.RaiseCanExecuteChanged();
            this.BrowseCommand.RaiseCanExecuteChanged();
            this.TestCommand.RaiseCanExecuteChanged();
            this.TestConnectionCommand.RaiseCanExecuteChanged();
            this.SaveSettingsCommand.RaiseCanExecuteChanged();
            this.RestoreSettingsCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
