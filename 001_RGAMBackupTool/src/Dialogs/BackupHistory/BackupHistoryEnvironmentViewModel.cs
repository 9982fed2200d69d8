namespace RGAMBackupTool.Dialogs.BackupHistory
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;

    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Unity;

    using Qiagen.ApplicationFramework.Foundation.Utility.Collections;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
    using Qiagen.ApplicationFramework.Internationalization;
    using Qiagen.ApplicationFramework.Presentation.Commands;
    using Qiagen.ApplicationFramework.Presentation.Dialogs;
    using Qiagen.ApplicationFramework.Presentation.Environments;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using Qiagen.Theme.Utility;

    using RGAMBackupTool.DataTypes;
    using RGAMBackupTool.ObjectModel;
    using RGAMBackupTool.ToolUtility.DataTypes;
    using RGAMBackupTool.ToolUtility.Exceptions;
    using RGAMBackupTool.ToolUtility.ObjectModel;
    using RGAMBackupTool.ToolUtility.Services.Helper;

    /// <summary>ViewModel for BackupHistoryEnvironment.</summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063", Justification = "RV: The IDisposable interface is implemented in the base class.")]
    public class BackupHistoryEnvironmentViewModel : EnvironmentViewModelBase, IBackupHistoryEnvironmentViewModel
    {
        /// <summary>
        /// The field to store ValidationResults
        /// </summary>
        private readonly IQiagenObservableList<MessageItem> messages;

        /// <summary>
        /// The field to update the status icon
        /// </summary>
        private readonly BackgroundWorker worker;

        /// <summary>
        /// Dispatcher instance to invoke methods on the UI thread.
        /// </summary>
        private readonly IDispatcher dispatcher;

        /// <summary>
        /// Holds the value of the displayed start date.
        /// </summary>
        private DateTime? startDate;

        /// <summary>
        /// Holds the value of the displayed end date.
        /// </summary>
        private DateTime? endDate;

        /// <summary>Backup history details data.</summary>
        private QiagenObservableCollection<BackupDetails> backupHistoryDetails;

        /// <summary>Command for the apply button click.</summary>
        private QiagenCommand applyFilterCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupHistoryEnvironmentViewModel" /> class.
        /// </summary>
        /// <param name="container">IUnityContainer instance.</param>
        /// <param name="dispatcher">IDispatcher instance to invoke actions on UI thread.</param>
        public BackupHistoryEnvironmentViewModel(IUnityContainer container, IDispatcher dispatcher) : base(container)
        {
            this.messages = new QiagenObservableList<MessageItem>();
            this.dispatcher = dispatcher;
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.CreateLocalCommands();
            this.DisplayName = RGAMBackupTool.Resources.Labels.BackupHistoryEnvironmentViewModel_Label;
            this.backupHistoryDetails = new QiagenObservableCollection<BackupDetails>();
        }
        
        /// <summary>Gets or sets the start date of the filter.</summary>
        public DateTime? StartDate
        {
            get { return this.startDate; }
            set
            {
                // PropertyChanged is raised only on a real change, but validation runs on every
                // set so the messages always match both dates.
                if (this.startDate != value)
                {
                    this.startDate = value;
                    this.OnPropertyChanged("StartDate");
                }

                this.ValidateDate();
            }
        }

        /// <summary>Gets or sets the end date of the filter.</summary>
        public DateTime? EndDate
        {
            get { return this.endDate; }
            set
            {
                if (this.endDate != value)
                {
                    this.endDate = value;
                    this.OnPropertyChanged("EndDate");
                }

                this.ValidateDate();
            }
        }

        /// <summary>Gets the backup history details.</summary>
        public QiagenObservableCollection<BackupDetails> BackupHistoryDetails
        {
            get { return this.backupHistoryDetails; }
        }

        /// <summary>Gets the messages.</summary>
        public IQiagenObservableList<MessageItem> Messages
        {
            get { return this.messages; }
        }

        /// <summary>Gets the apply filter command.</summary>
        public QiagenCommand ApplyFilterCommand
        {
            get
            {
                return this.applyFilterCommand;
            }

            private set
            {
                this.applyFilterCommand = value;
            }
        }

        /// <summary>The on activate.</summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>The on prepare.</summary>
        protected override void OnPrepare()
        {
            try
            {
                base.OnPrepare();
                // Handlers are attached here and detached in OnRelease, so a prepare/release cycle
                // leaves one subscription per event. A second OnPrepare without a release would
                // double them.
                this.worker.DoWork += new DoWorkEventHandler(this.UpdateStatusIcon);
                this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UpdateStatusIconCompleted);
                this.worker.WorkerSupportsCancellation = true;
                ////Set the date for UI-filter.
                this.EndDate = DateTime.Now;
                this.StartDate = this.EndDate.Value.AddMonths(-1);

                this.SetBackupHistoryDetailsForFilter();

                // The worker starts only when rows exist. Rows with nothing to check simply end
                // the run.
                if (this.BackupHistoryDetails.Count > 0)
                {
                    this.worker.RunWorkerAsync();
                }
            }
            catch (DatabaseServiceToolException ex)
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(ex.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
            }
        }

        /// <summary>The on release.</summary>
        protected override void OnRelease()
        {
            this.worker.DoWork -= new DoWorkEventHandler(this.UpdateStatusIcon);
            this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.UpdateStatusIconCompleted);

            base.OnRelease();
        }

        /// <summary>Called when [apply filter command].</summary>
        /// <param name="obj">Empty argument.</param>
        private void OnApplyFilterCommand(EmptyCommandArgument obj)
        {
            try
            {
                this.SetBackupHistoryDetailsForFilter();
                if (this.BackupHistoryDetails.Count == 0)
                {
                    //// show information dialog.
                    QiagenMessage message = new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.BackupHistoryTableFilter_History_Empty);
                    this.Container.Resolve<IInformationDialogViewModel>().ShowInformation(message, RGAMBackupTool.Resources.Labels.Information);
                }
                else
                {
                    //// start the worker thread.
                    if (!this.worker.IsBusy)
                    {
                        this.worker.RunWorkerAsync();
                    }
                    else
                    {
                        this.worker.CancelAsync();
                    }
                }

                this.ReevaluateCommandsCanExecute();
            }
            catch (DatabaseServiceToolException ex)
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(ex.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
            }
        }

        /// <summary>Sets the BackupHistoryDetails based for filter.</summary>
        private void SetBackupHistoryDetailsForFilter()
        {
            // The list is cleared and rebuilt from the XML on every call, so a running worker's
            // snapshot may refer to rows no longer shown.
            this.BackupHistoryDetails.Clear();
            BackupHistory backupHistory = new BackupHistory();
            var backupHistoryService = this.Container.Resolve<IBackupHistoryService>();
            backupHistory = backupHistoryService.ReadBackupHistoryFromXml();
            if (backupHistory != null)
            {
                // filtering the result
                var backupJobs = backupHistory.BackupJobs.Where(
                        x => x.StartTime.Date >= this.StartDate.Value.Date && x.StartTime.Date <= this.EndDate.Value.Date)
                    .OrderByDescending(x => x.StartTime);
                foreach (BackupJob jobs in backupJobs)
                {
                    BackupDetails item = new BackupDetails();

                    item.JobName = jobs.JobName;
                    var backupFileName = jobs.BackupFileName;
                    var backupLocationPath = jobs.BackupLocationPath;
                    // The path is set only when both the file name and the location are present.
                    // Otherwise it stays unset.
                    if (!string.IsNullOrEmpty(backupFileName) && !string.IsNullOrEmpty(backupLocationPath))
                    {
                        item.BackupFile = backupFileName;
                        item.BackupFilePath = Path.Combine(backupLocationPath, backupFileName);
                    }

                    item.DatabaseInstance = jobs.DatabaseServer;
                    item.StartTime = jobs.StartTime;

                    // Status is copied from the job first. Successful backups then overwrite it
                    // with a checking message until the worker resolves it.
                    item.Status = jobs.Status;
                    item.JobStatus = jobs.ToolJobStatus;
                    // Rows with any other mode or job status keep the default JobIcon.
                    if (jobs.ToolMode == DatabaseToolServiceMode.Backup)
                    {
                        if (jobs.ToolJobStatus == ToolJobStatus.RunFailed)
                        {
                            item.JobIcon = StatusIcon.BackupJobFailed;
                        }
                        else if (jobs.ToolJobStatus == ToolJobStatus.RunSuccessful)
                        {
                            // This marker is what UpdateIcon selects on. Rows with any other icon
                            // are never checked.
                            item.JobIcon = StatusIcon.CheckingIfFileExist;
                            item.Status = StringFormatter.Format(
                                CultureInfo.CurrentCulture,
                                RGAMBackupTool.Resources.Labels.BackupHistory_Success_FileCheckMessage);
                        }
                    }
                    else if (jobs.ToolMode == DatabaseToolServiceMode.Restore)
                    {
                        if (jobs.ToolJobStatus == ToolJobStatus.RunFailed)
                        {
                            item.JobIcon = StatusIcon.RestoreJobFailed;
                        }
                        else if (jobs.ToolJobStatus == ToolJobStatus.RunSuccessful)
                        {
                            item.JobIcon = StatusIcon.RestoreJobSuccess;
                        }
                    }

                    this.BackupHistoryDetails.Add(item);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can apply filter.
        /// </summary>
        /// <param name="obj">The parameter of the <see cref="QiagenCommand" /> call.</param>
        /// <returns><c>true</c>, if this instance can apply filter; otherwise, <c>false</c>.</returns>
        private bool ApplyFilterCommandCanExecute(EmptyCommandArgument obj)
        {
            // Apply is enabled only when validation produced no messages.
            // ReevaluateCommandsCanExecute must run after Messages changes for the button to
            // update.
            return this.Messages.Count == 0;
        }

        // Overrides methods

        /// <summary>
        /// Gathers and returns data errors.
        /// </summary>
        /// <returns>True, if dialog view is active. False, if not.</returns>
        protected override bool IsValidationActive()
        {
            return true;
        }

        // Background worker methods

        /// <summary>The update CheckFileExist completed.</summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">arguments the sender object</param>
        private void UpdateStatusIconCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarts the scan only after a cancel that ended without error while rows remain.
            // Apply Filter cancels a busy worker instead of starting a second run, because
            // RunWorkerAsync throws while IsBusy. The worker then runs again here over the newly
            // filtered rows. An error of the file check, such as an unreadable configuration, is
            // shown.
            var error = e.Error as DatabaseServiceToolException;
            if (error != null)
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(error.MessageWrapper, RGAMBackupTool.Resources.Labels.Error);
            }

            if (e.Cancelled != true || e.Error != null || this.BackupHistoryDetails.Count <= 0)
            {
                return;
            }

            this.worker.RunWorkerAsync();
        }

        /// <summary>The on update status icon.</summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">arguments the sender object</param>
        private void UpdateStatusIcon(object sender, DoWorkEventArgs e)
        {
            var backupConfig = this.Container.Resolve<IBackupConfigurationService>().ReadBackupConfigurationFromXml();
            // Only the configured PathLocation decides whether a share connection is opened. Each
            // row's own BackupFilePath is not inspected.
            if (backupConfig != null && NetworkConnectionHelper.IsNetworkPath(backupConfig.PathLocation))
            {
                this.UpdateIconForNetworkPath(e, backupConfig);
                return;
            }

            this.UpdateIcon(e);
        }

        /// <summary>The update status icon.</summary>
        /// <param name="e">arguments the sender object</param>
        /// <param name="backupConfig">The backup configuration.</param>
        private void UpdateIconForNetworkPath(DoWorkEventArgs e, BackupTask backupConfig)
        {
            // The stored password is decrypted only when the configuration flags it as encrypted
            // and it is non-empty. Otherwise it is passed as stored, including null or empty.
            string networkBackupPassword =
                backupConfig.PasswordsEncrypted && !string.IsNullOrEmpty(backupConfig.BackupLocationPassword)
                    ? this.Container.Resolve<IEncryptionHelperService>().DecryptData(backupConfig.BackupLocationPassword)
                    : backupConfig.BackupLocationPassword;
            try
            {
                // The share connection stays open only for the duration of the file checks.
                // Disposing the helper ends it, whether the checks finish or are cancelled.
                using (
                    new NetworkConnectionHelper(
                        backupConfig.PathLocation,
                        new NetworkCredential(
                            backupConfig.BackupLocationUser,
                            networkBackupPassword,
                            backupConfig.BackupLocationDomain)))
                {
                    this.UpdateIcon(e);
                }
            }
            catch (Win32Exception) //// Thrown if network connection fails to open
            {
                // If the connection cannot be opened, the checks still run with the current user's
                // access. Files that cannot be reached then show as not existing.
                this.UpdateIcon(e);
            }
        }

        /// <summary>The update status icon.</summary>
        /// <param name="e">arguments the sender object</param>
        private void UpdateIcon(DoWorkEventArgs e)
        {
            // Snapshots the matching rows with ToList on the UI thread, where Apply Filter refills
            // the bound collection, so the loop does not enumerate it while it changes. Only rows
            // still marked CheckingIfFileExist are checked, so a restart after cancel skips rows
            // already resolved.
            List<BackupDetails> items = null;
            this.dispatcher.Invoke(
                () => items = this.BackupHistoryDetails.Where(p => p.JobIcon == StatusIcon.CheckingIfFileExist).ToList());

            foreach (var item in items)
            {
                // Cancellation is checked before each file test, so at most one File.Exists call,
                // which can be slow on a share, runs after CancelAsync. Setting e.Cancel makes
                // RunWorkerCompleted report Cancelled, which triggers the restart.
                if (this.worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                ////if file exist change to green  
                if (File.Exists(item.BackupFilePath))
                {
                    // Item changes go through the dispatcher because this runs on the worker
                    // thread and the items are bound to the view. Invoke blocks until the UI
                    // thread applies the change.
                    this.dispatcher.Invoke(
                        () =>
                            {
                                item.JobIcon = StatusIcon.BackupJobSuccessFileExist;
                                item.Status = StringFormatter.Format(
                                    CultureInfo.CurrentCulture,
                                    RGAMBackupTool.Resources.Labels.BackupHistory_Success_StatusMessage);
                            });
                }
                else
                {
                    this.dispatcher.Invoke(
                        () =>
                            {
                                item.JobIcon = StatusIcon.BackupJobSuccessFileNotExist;
                                item.Status = StringFormatter.Format(
                                    CultureInfo.CurrentCulture,
                                    RGAMBackupTool.Resources.Labels.BackupHistory_Suceess_FileNotExist);
                            });
                }
            }

            // A cancel that came during the last file test restarts the check as well.
            if (this.worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validates the start date and end date.
        /// </summary>
        private void ValidateDate()
        {
            ValidationResults results = new ValidationResults();
            ValidationResult validation;
            if (this.StartDate == null)
            {
                validation = new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.BackupHistory_Filter_StartDate_msg), null, "StartDate", null, null);
                results.AddResult(validation);
            }

            if (this.EndDate == null)
            {
                validation = new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.BackupHistory_Filter_EndDate_msg), null, "EndDate", null, null);
                results.AddResult(validation);
            }

            // An order error is reported only when both dates exist. It is attached to EndDate, so
            // the end date field shows it.
            if (this.StartDate != null && this.EndDate != null && this.StartDate > this.EndDate)
            {
                validation =
                    new ValidationResult(
                        new QiagenMessage(
                            RGAMBackupTool.Resources.ErrorMessages.MessageKeys.BackupHistory_Filter_StartDateLaterThanEndDate_msg),
                        null,
                        "EndDate",
                        null,
                        null);
                results.AddResult(validation);
            }

            // Messages is refreshed before the results are handed to the base validation. The
            // refresh also re-evaluates command availability.
            this.PopulateErrorAndWarning(results);
            this.SetExternalValidationResult(this, results);
        }

        /// <summary>
        /// Populates the error and warning property of the ViewModel based on the validation result.
        /// </summary>
        /// <param name="filterValidationResults">
        /// The results of the validation done by associated views.
        /// </param>
        private void PopulateErrorAndWarning(ValidationResults filterValidationResults)
        {
            this.Messages.Clear();

            this.Messages.AddRange(ValidationResultConverter.ConvertToMessageItems(filterValidationResults));

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Creates all local commands for this view model.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.ApplyFilterCommand = new QiagenCommand(this, this.OnApplyFilterCommand, this.ApplyFilterCommandCanExecute);
        }

        /// <summary>Reevaluates if all commands can be executed.</summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.ApplyFilterCommand.RaiseCanExecuteChanged();
        }
    }
}
