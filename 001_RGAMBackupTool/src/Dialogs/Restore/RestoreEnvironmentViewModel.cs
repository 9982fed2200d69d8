using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using Qiagen.ApplicationFramework.Foundation.Model;
using Qiagen.ApplicationFramework.Foundation.Utility;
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
using RGAMBackupTool.ToolUtility;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;

namespace RGAMBackupTool.Dialogs.Restore
{
    /// <summary>
    /// Define the VM of the Restore environment.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063", Justification = "JD: The IDisposable interface is implemented in the base class.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "JD: This is fine for a method that simply registers classes with the container.")]
    public class RestoreEnvironmentViewModel : EnvironmentViewModelBase, IRestoreEnvironmentViewModel
    {
        #region Private Fields

        /// <summary>
        /// The backing list for the messages to be displayed in the message area.
        /// </summary>
        private readonly IQiagenObservableCollection<MessageItem> restoreEnvironmentMessages;

        /// <summary>
        /// The input validator.
        /// </summary>
        private readonly IRestoreInputValidator restoreInputValidator;

        private readonly IOpenFileDialogViewModel openFileDialog;

        // Get a BusyDialog view model from the shell container.
        private readonly IBusyDialogViewModel busyDialog;

        // Get a ErrorDialog view model from the shell container.
        private readonly IErrorDialogViewModel errorDialog;

        // Get a InformationDialog view model from the shell container.
        private readonly IInformationDialogViewModel informationDialog;

        // Get a ConfirmationDialog view model from the shell container.
        private readonly IConfirmationDialogViewModel confirmationDialog;

        private readonly IEncryptionHelperService encryptionHelperService;

        /// <summary>
        /// ValidationChanged stack.
        /// </summary>
        private int validationChangedStack;

        /// <summary>
        /// The RestoreTaskInformation containing all job details.
        /// </summary>
        private RestoreTaskInformation taskDetails;

        #endregion Private Fields
        #region events

        public event EventHandler ClearDBPasswordField;

        public event EventHandler UpdateDBPasswordField;

        public event EventHandler ClearAdminPasswordField;

        public event EventHandler UpdateAdminPasswordField;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreEnvironmentViewModel"/> class
        /// </summary>
        /// <param name="container">The unity container.</param>
        /// <param name="restoreInputValidator">The restore input validator.</param>
        /// <param name="openFileDialog">Open file dialog.</param>
        /// <param name="errorDialog">Error dialog.</param>
        /// <param name="informationDialog">Information dialog.</param>
        /// <param name="confirmationDialogViewModel">Confirmation dialog view model.</param>
        /// <param name="encryptionHelperService">Encyption Helper service instance</param>
        public RestoreEnvironmentViewModel(IUnityContainer container, IRestoreInputValidator restoreInputValidator,
            IOpenFileDialogViewModel openFileDialog,
            IErrorDialogViewModel errorDialog, IInformationDialogViewModel informationDialog,
            IConfirmationDialogViewModel confirmationDialogViewModel, IEncryptionHelperService encryptionHelperService)
            : base(container)
        {
            this.restoreEnvironmentMessages = new QiagenObservableCollection<MessageItem>();
            this.CreateLocalCommands();

            // Assigned through the property rather than the field, so the PropertyChanged handler
            // is attached from the start.
            this.TaskDetails = new RestoreTaskInformation();

            this.DisplayName = Resources.Labels.RestoreEnvironmentViewModel_Label;
            this.restoreInputValidator = restoreInputValidator;
            this.openFileDialog = openFileDialog;
            // The busy dialog is resolved from the container here instead of being passed in like
            // the other dialogs.
            this.busyDialog = container.Resolve<IBusyDialogViewModel>();
            this.errorDialog = errorDialog;
            this.informationDialog = informationDialog;
            this.confirmationDialog = confirmationDialogViewModel;
            this.encryptionHelperService = encryptionHelperService;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the RestoreTaskInformation containing all job details.
        /// </summary>
        public RestoreTaskInformation TaskDetails
        {
            get
            {
                return this.taskDetails;
            }

            set
            {
                // Assigning the same instance does nothing. For a new instance, the handler is
                // detached from the old object first, then attached to the new one, so only the
                // current TaskDetails drives validation.
                if (!ReferenceEquals(this.taskDetails, value))
                {
                    this.RemoveHandler();
                    this.taskDetails = value;
                    this.AddHandler();
                    this.OnPropertyChanged(PropertyHelper.GetPropertyName<RestoreEnvironmentViewModel>(p => p.TaskDetails));
                }
            }
        }

        /// <summary>
        /// Gets the information and warning messages containing the messages to be displayed in the message area.
        /// </summary>
        public IQiagenObservableList<MessageItem> Messages
        {
            // The list is rebuilt on every read. It holds the stored page messages first, then
            // information messages from the validator, then model validation results.
            get
            {
                var messages = new QiagenObservableList<MessageItem>();

                // add messages from backing field
                foreach (var message in this.restoreEnvironmentMessages)
                {
                    messages.Add(message);
                }

                this.restoreInputValidator.AddInformationMessages(messages, this.TaskDetails);

                // Add validation messages
                if (this.TaskDetails != null)
                {
                    var results = this.TaskDetails.Validate();
                    foreach (var result in results)
                    {
                        var messageItem = ValidationResultConverter.ConvertToMessageItem(result);

                        // avoid double messages
                        if (messages.All(vem => vem.MessageOnly != messageItem.MessageOnly))
                        {
                            messages.Add(messageItem);
                        }
                    }
                }

                return messages;
            }
        }

        /// <summary>
        /// Gets or sets RestoreBackupCommand
        /// </summary>
        public QiagenCommand RestoreBackupCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets BrowseCommand
        /// </summary>
        public QiagenCommand BrowseCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the test connection command
        /// </summary>
        public QiagenCommand TestConnectionCommand
        {
            get;
            private set;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// When overriden in derived classes, this method is called once after a 
        /// view model has been activated.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "JD: Is called only once deliberatly! Direct abstract class call due to missing constructor override.")]
        protected override void OnActivate()
        {
            base.OnActivate();
            this.Refresh();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// When overriden in derived classes, this method is called once after a
        /// view model has been prepared by the shell.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "JD: Is called only once deliberatly! Direct abstract class call due to missing constructor override.")]
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Each prepare clears the chosen source and archive path, so a previously selected
            // backup is never carried into a new session.
            this.SetDefault();
            this.Refresh();
            this.ReevaluateCommandsCanExecute();
            // These events let the view align its password fields with the current TaskDetails
            // values after the defaults are applied.
            this.TriggerUpdateDBPassword();
            this.TriggerUpdateAdminPassword();
        }

        /// <summary>
        /// Calls the the parent OnPropertyChanged and refreshes uncritical notifications not handled by it's parents.
        /// </summary>
        private void Refresh()
        {
            this.OnPropertyChanged("Messages");
            this.ValidatePage();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Set Default for restore controls.
        /// </summary>
        private void SetDefault()
        {
            if (this.TaskDetails == null)
            {
                this.TaskDetails = new RestoreTaskInformation();
            }

            this.TaskDetails.RestoreSource = string.Empty;
            this.TaskDetails.PathLocation = string.Empty;
        }

        /// <summary>
        /// Retrieve restore command arguments to be passed to backup tool.
        /// </summary>
        /// <returns>Arguments string.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "JD: ToLowerInvariant has been used as this casing is required for sending to service tool.")]
        private string RetrieveRestoreArguments()
        {
            var result = string.Empty;
            var newLine = Environment.NewLine;
            // The enum name is lowercased, so DatabaseToolServiceMode.Restore becomes "/mode
            // restore".
            var executionMode = "/mode " + Convert.ToString(DatabaseToolServiceMode.Restore, CultureInfo.InvariantCulture).ToLowerInvariant();
            var logXML = "/log " + StringFormatter.Format(CultureInfo.InvariantCulture, Resources.Labels.RestoreJob_TaskName, this.TaskDetails.DBInstanceName);
            var dbUserName = this.TaskDetails.DBUserName;
            var dbPassword = this.TaskDetails.DBPassword;
            // For the default instance with both credential fields null or empty, the user and
            // password are both sent as empty strings. The tool then gets "/dbuser " with no value
            // and an encrypted empty password.
            if (this.TaskDetails.DBInstanceName.Equals(ToolUtility.Resources.Labels.DefaultRGAMServerInstance, StringComparison.OrdinalIgnoreCase)
                    && string.IsNullOrEmpty(this.TaskDetails.DBUserName)
                    && string.IsNullOrEmpty(this.TaskDetails.DBPassword))
            {
                dbUserName = string.Empty;
                dbPassword = string.Empty;
            }

            // Passwords go into the argument text only in encrypted form. The user names and the
            // instance name are passed as plain text.
            var databaseConnection = "/dbname " + this.TaskDetails.DBInstanceName + newLine
                                           + "/dbuser " + dbUserName + newLine
                                           + "/dbpwd " + this.encryptionHelperService.EncryptData(dbPassword) + newLine
                                           + "/adminuser " + this.TaskDetails.AdminUserName + newLine
                                           + "/adminpwd " + this.encryptionHelperService.EncryptData(this.TaskDetails.AdminPassword) + newLine;

            var restoreOptions = "/restorepath " + this.TaskDetails.PathLocation + newLine;
            var silentMode = "/silent";

            // Each switch sits on its own line. Because databaseConnection and restoreOptions
            // already end with a newline and another is appended, a blank line separates the
            // groups, for example: "/mode restore", "/log ...", "/dbname X", ..., "/adminpwd ...",
            // "", "/restorepath P", "", "/silent".
            result = executionMode + newLine + logXML + newLine + databaseConnection + newLine + restoreOptions + newLine + silentMode;
            return result;
        }

        /// <summary>
        /// Registers our validation messages.
        /// </summary>
        private void AddHandler()
        {
            if (this.TaskDetails != null)
            {
                this.TaskDetails.PropertyChanged += this.TaskInformation_PropertyChanged;
            }
        }

        /// <summary>
        /// Deregisters our validation messages
        /// </summary>
        private void RemoveHandler()
        {
            if (this.TaskDetails != null)
            {
                this.TaskDetails.PropertyChanged -= this.TaskInformation_PropertyChanged;
            }
        }

        /// <summary>
        /// Tests the current state of the page and updates the message collection. 
        /// Should always be called after an update to the CustomerTask object. 
        /// </summary>
        private void ValidatePage()
        {
            ValidationResults validationResults = null;
            // The validator may write back to TaskDetails properties. Running it inside
            // ExecuteWOPropertyChanged makes TaskInformation_PropertyChanged ignore those changes,
            // so validation cannot re-trigger itself.
            this.ExecuteWOPropertyChanged(() => validationResults = this.restoreInputValidator.Validate(this.TaskDetails));
            this.RefreshMessages(validationResults);
        }

        /// <summary>
        /// Updates the business messages used on the page.
        /// All messages are unique.
        /// </summary>
        /// <param name="results">Result object</param>
        private void RefreshMessages(ValidationResults results)
        {
            // Distinct relies on MessageItem equality. The stored list is replaced as a whole
            // rather than merged.
            var businessMessages = ValidationResultConverter.ConvertToMessageItems(results).Distinct().ToList();

            this.restoreEnvironmentMessages.Clear();
            this.restoreEnvironmentMessages.AddRange(businessMessages);
            this.OnPropertyChanged(PropertyHelper.GetPropertyName<RestoreEnvironmentViewModel>(p => p.Messages));
        }

        /// <summary>
        /// Execute the action without triggering of PropertyChanged in ValidationStack.
        /// </summary>
        /// <param name="action">action</param>
        private void ExecuteWOPropertyChanged(Action action)
        {
            // This works as a counter rather than a flag, so nested calls keep the suppression
            // active until the outermost action returns.
            this.validationChangedStack++;
            action();
            this.validationChangedStack--;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the RestoreTaskInformation.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "JD: The switch statement with each case is necessary to refresh the requried bindings.")]
        private void TaskInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While a suppressed action is running, property changes on TaskDetails are ignored
            // completely: no reset, no password-field events, no revalidation and no command
            // refresh.
            if (this.validationChangedStack > 0)
            {
                return;
            }

            if (e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.RestoreSource)))
            {
                // Resetting the instance name, users and passwords raises PropertyChanged for each
                // field. Those changes are not suppressed, so this handler re-enters once per
                // field and validates each time before this outer call continues.
                this.OnRGAMInstance_ResetCustomServerSettings();
            }

            if (e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.DBPassword)))
            {
                // The clear event is raised only when the password became null or empty. Non-empty
                // changes do not notify the view.
                if (string.IsNullOrEmpty(this.TaskDetails.DBPassword))
                {
                    this.TriggerClearDBPassword();
                }
            }

            if (e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.AdminPassword)))
            {
                if (string.IsNullOrEmpty(this.TaskDetails.AdminPassword))
                {
                    this.TriggerClearAdminPassword();
                }
            }

            // This runs after the reset above. Fields cleared by the reset have already cleared
            // the flag in their own nested calls.
            if (e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.RestoreSource))
                || e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.DBInstanceName))
                || e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.DBUserName))
                || e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.DBPassword))
                || e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.AdminUserName))
                || e.PropertyName.Equals(PropertyHelper.GetPropertyName<RestoreTaskInformation>(p => p.AdminPassword)))
            {
                // Any change to the source, instance or credentials makes an earlier successful
                // connection test stale. The user must test again before the flag is true once
                // more.
                this.TaskDetails.IsConnectionCheckSuccessful = false;
            }

            this.ValidatePage();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Performs values reset when restore source changes.
        /// </summary>
        private void OnRGAMInstance_ResetCustomServerSettings()
        {
            // The built-in instance source gets the default server instance name. Any other source
            // starts with an empty name for the user to fill in.
            if (this.TaskDetails.RestoreSource.Equals(Resources.Labels.Backup_RGAMInstanceTxt, StringComparison.OrdinalIgnoreCase))
            {
                this.TaskDetails.DBInstanceName = ToolUtility.Resources.Labels.DefaultRGAMServerInstance;
            }
            else
            {
                this.TaskDetails.DBInstanceName = string.Empty;
            }

            this.TaskDetails.DBUserName = string.Empty;
            this.TaskDetails.DBPassword = string.Empty;
            this.TaskDetails.AdminUserName = string.Empty;
            this.TaskDetails.AdminPassword = string.Empty;
        }

        /// <summary>
        /// Handles the event when user clicks get local database path
        /// </summary>
        /// <returns>Selected path.</returns>
        private string ShowOpenFileDialog()
        {
            var selectedPath = string.Empty;

            // The dialog is opened with a "zip" filter. Cancelling leaves the path empty, so
            // OnBrowseCommand keeps the current PathLocation.
            if (this.openFileDialog.ShowDialog(Resources.Labels.Restore_BackupZipFilePath_Label, "zip", string.Empty)== MessageBoxResult.OK)
            {
                selectedPath = this.openFileDialog.SelectedPath;

                if (selectedPath.EndsWith("\\", StringComparison.OrdinalIgnoreCase))
                {
                    selectedPath = selectedPath.TrimEnd('\\');
                }
            }

            return selectedPath;
        }

        /// <summary>
        /// Determines whether the restore backup command can execute.
        /// </summary>
        /// <param name="obj">The command argument.</param>
        /// <returns>
        /// <c>true</c> if the task is valid, otherwise <c>false</c>.
        /// </returns>
        private bool OnRestoreBackupCommandCanExecute(EmptyCommandArgument obj)
        {
            // Restore is enabled only when the model reports valid input.
            // ReevaluateCommandsCanExecute must run after state changes for the button to follow.
            return this.TaskDetails.IsValidInput;
        }

        /// <summary>
        /// Handles the <see cref="RestoreBackupCommand"/> execution.
        /// </summary>
        /// <param name="obj">The command argument.</param>
        private void OnRestoreBackupCommand(EmptyCommandArgument obj)
        {
            // Nothing is built or started unless the user confirms with OK.
            var confirmation = this.confirmationDialog.ShowConfirmation(new QiagenMessage(
                Resources.Messages.MessageKeys.Restore_Confirmation), Resources.Labels.Confirmation, ConfirmationDialogType.OkCancel);

            if (confirmation == MessageBoxResult.OK)
            {
                var pathResolver = this.Container.Resolve<IPathResolver>();
                var restoreArgmuents = this.RetrieveRestoreArguments();
                var executionPayload = new DBServiceToolExecutionPayload
                {
                    ToolMode = DatabaseToolServiceMode.Restore,
                    DBServiceToolExePath = pathResolver.DBServiceToolFilePath,
                    Arguments = restoreArgmuents
                };

                // register the event listener.
                var eventAggregator = this.Container.Resolve<IEventAggregator>();
                // The subscription is made before the asynchronous run starts, so a fast
                // completion is not missed. OnRestoreCompleted unsubscribes itself, making this a
                // one-shot listener per run.
                eventAggregator.GetEvent<DBServiceToolExecutionCompletedEvent>()
                    .Subscribe(this.OnRestoreCompleted);

                // Show busy indicator
                this.busyDialog.Show(Resources.Labels.RGAMBackupTool_ExecutingRestoreJob);

                var toolExecutionService = this.Container.Resolve<IDBServiceToolExecutionService>();
                // Returns without waiting. The outcome arrives only through
                // DBServiceToolExecutionCompletedEvent.
                toolExecutionService.CreateAsync(new ServiceHandle(), executionPayload);
            }
        }

        /// <summary>
        /// Handles when restore process has finished
        /// </summary>
        /// <param name="args">The event arguments</param>
        private void OnRestoreCompleted(DBServiceToolExecutionCompletedArgs args)
        {
            // Unrefister event listener.
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<DBServiceToolExecutionCompletedEvent>()
                .Unsubscribe(this.OnRestoreCompleted);

            // Close busy indicator
            this.busyDialog.Close();

            // Success requires both no error and a true Success flag. A false flag without an
            // error is still treated as a failure.
            if (args.Error == null && args.Success)
            {
                // Success
                var message = new QiagenMessage(Resources.Messages.MessageKeys.Restore_RestoreSuccessful);
                this.informationDialog.ShowInformation(message, Resources.Labels.Information);
            }
            else
            {
                ////failure
                var jobStatus = Resources.ErrorMessages.RGAMBackupTool_RestoreFailed_WithoutReason;

                // If we get excpetion in response then status has to be taken from there
                if (args.Error != null)
                {
                    // An exception message takes priority over the generic failure text.
                    jobStatus = args.Error.Message;
                }

                // If we don't get exception, start time will be available only then scan job history otherwise no need to scan job history.
                if (args.Error == null && args.StartTimeOfProcess.HasValue)
                {
                    var historyService = this.Container.Resolve<IBackupHistoryService>();
                    var backupHistory = historyService.ReadBackupHistoryFromXml();

                    var lastJob = from x in backupHistory.BackupJobs
                                  where x.StartTime >= args.StartTimeOfProcess
                                  orderby x.StartTime descending
                                  select x;
                    jobStatus = lastJob.Any() ? lastJob.First().Status : Resources.ErrorMessages.RGAMBackupTool_RestoreFailed_WithoutReason;
                }

                var errMessage = new QiagenMessage(Resources.ErrorMessages.MessageKeys.RGAMBackupTool_BackupFailedDialog_Reason, jobStatus);
                this.errorDialog.ShowError(errMessage, Resources.ErrorMessages.RGAMBackupTool_RestoreFailedDialog_Header);
            }
        }

        /// <summary>
        /// Gets command parameter filter and return relevant collection to which user can browse to.
        /// </summary>
        /// <param name="obj">The command argument</param>
        /// <returns>True to indicate suceessful returning of folders and files list.</returns>
        private bool OnBrowseCommandCanExecute(EmptyCommandArgument obj)
        {
            return true;
        }

        /// <summary>
        /// Gets user selected folder/files and sets to the property so that it can be viewed by user in UI.
        /// </summary>
        /// <param name="obj">the command argument</param>
        private void OnBrowseCommand(EmptyCommandArgument obj)
        {
            var selectedPath = this.ShowOpenFileDialog();

            if (!string.IsNullOrEmpty(selectedPath))
            {
                this.TaskDetails.PathLocation = selectedPath;
            }
        }

        /// <summary>
        /// Determines whether the connect to database command can execute.
        /// </summary>
        /// <param name="obj">Command argument.</param>
        /// <returns>True if data base information is set, otherwise returns false.</returns>
        private bool OnTestConnectionCommandCanExecute(EmptyCommandArgument obj)
        {
            // The test button follows the model's EnableTestConnection flag.
            return this.TaskDetails.EnableTestConnection;
        }

        /// <summary>
        /// Handles the connect to database command execution.
        /// </summary>
        /// <param name="obj">Command argument.</param>
        private void OnTestConnectionCommand(EmptyCommandArgument obj)
        {
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            // The same subscribe-then-start pattern as restore. OnTestConnectionCompleted removes
            // the subscription again.
            eventAggregator.GetEvent<RestoreProcessCompletedEvent>().Subscribe(this.OnTestConnectionCompleted);

            this.busyDialog.Show(Resources.Labels.Backup_TestingDatabaseConnection);
            var service = this.Container.Resolve<IRestoreProcessService>();
            // The whole TaskDetails object is handed to the service for the connection test.
            service.StartService(new ServiceHandle(), this.TaskDetails);
        }

        /// <summary>
        /// Handles when Connect To Database Command has finished
        /// </summary>
        /// <param name="args">The event arguments</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "JD: StringFormatter has been used for localization.")]
        private void OnTestConnectionCompleted(RestoreProcessCompletedArgs args)
        {
            // Unrefister event listener.
            var eventAggregator = this.Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<RestoreProcessCompletedEvent>().Unsubscribe(this.OnTestConnectionCompleted);

            // Close busy indicator
            this.busyDialog.Close();

            // When there is no error but the result is false, neither branch runs, so both
            // connection flags keep their previous values.
            if (args.Error == null && args.Result)
            {
                var message = new QiagenMessage(Resources.Messages.MessageKeys.Backup_TestConnectionSuccessful);
                this.informationDialog.ShowInformation(message, Resources.Labels.Information);
                // These flags feed the page validation, which is rerun below so that the restore
                // command can become enabled.
                this.TaskDetails.IsConnectionCheckSuccessful = true;
                this.TaskDetails.IsConnectionValid = true;
            }
            else if (args.Error != null)
            {
                this.errorDialog.ShowError(args.Error.MessageWrapper, Resources.Labels.Error);
                this.TaskDetails.IsConnectionCheckSuccessful = false;
                this.TaskDetails.IsConnectionValid = false;
            }

            // This is needed because the flags were changed outside the property handler's command
            // refresh path.
            this.ValidatePage();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Raises ClearDBPasswordField so the view can empty its database password field.
        /// </summary>
        private void TriggerClearDBPassword()
        {
            var handler = this.ClearDBPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises UpdateDBPasswordField so the view can refresh its database password field.
        /// </summary>
        private void TriggerUpdateDBPassword()
        {
            var handler = this.UpdateDBPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises ClearAdminPasswordField so the view can empty its administrator password field.
        /// </summary>
        private void TriggerClearAdminPassword()
        {
            var handler = this.ClearAdminPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises UpdateAdminPasswordField so the view can refresh its administrator password
        /// field.
        /// </summary>
        private void TriggerUpdateAdminPassword()
        {
            var handler = this.UpdateAdminPasswordField;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        #endregion   
        #region Commands

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.RestoreBackupCommand = new QiagenCommand(this, this.OnRestoreBackupCommand, this.OnRestoreBackupCommandCanExecute);
            this.BrowseCommand = new QiagenCommand(this, this.OnBrowseCommand, this.OnBrowseCommandCanExecute);
            this.TestConnectionCommand = new QiagenCommand(this, this.OnTestConnectionCommand, this.OnTestConnectionCommandCanExecute);
        }

        /// <summary>
        /// Reevaluates the can execute for all commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base commands are refreshed first, then the three page commands, so their
            // enabled state is re-queried after every validation.
            base.ReevaluateCommandsCanExecute();
            this.RestoreBackupCommand.RaiseCanExecuteChanged();
            this.BrowseCommand.RaiseCanExecuteChanged();
            this.TestConnectionCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
