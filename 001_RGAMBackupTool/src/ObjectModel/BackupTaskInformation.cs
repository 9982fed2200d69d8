using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Qiagen.ApplicationFramework.Foundation.Model;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;

namespace RGAMBackupTool.ObjectModel
{
    /// <summary>
    /// Binding Object for UI
    /// </summary>
    public class BackupTaskInformation : ObjectModelBase
    {
        #region Private Fields

        private readonly IQiagenObservableList<string> backupSources;
        private readonly IQiagenObservableList<string> daysOfMonth;
        private readonly string backupScheduledTask;
        private string dbInstanceName;
        private string dbUserName;
        private string dbPassword;
        private string backupSource;
        private bool isPasswordValid;
        private bool isTestDbDone;
        private bool isConnectionCheckSuccessful;
        private bool isConnectionValid;
        private bool isNetworkPath;
        private string locationPath;
        private string locationDomain;
        private string locationUser;
        private string locationPassword;
        private bool isLocationPasswordValid;
        private bool isLocationPathValid;
        private bool isLocationPathTested;
        private bool isLocationPathConnectionValid;
        private string backupName;
        private bool isNumberOfFilesLimited;
        private int? numberOfBackupFiles;
        private bool isRemoteDatabase;
        private bool isBackupSchedule;
        private DateTime? initialTime;
        private bool isDailyTask;
        private bool isMonthlyTask;
        private bool isWeeklyTask;
        private bool isSunday;
        private bool isMonday;
        private bool isTuesday;
        private bool isWednesday;
        private bool isThursday;
        private bool isFriday;
        private bool isSaturday;
        private string dayOfMonth;
        private bool isValidInput;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupTaskInformation"/> class.
        /// </summary>
        public BackupTaskInformation()
        {
            this.backupSources = new QiagenObservableList<string>();
            this.daysOfMonth = new QiagenObservableList<string>();
            // Fixed name returned by BackupScheduledTaskName; every instance gives the same value.
            this.backupScheduledTask = "BackupScheduledTask";
            // The validity flags start as true so no error shows before the first test; each edit
            // of the related inputs sets them back to true.
            this.isConnectionValid = true;
            this.isPasswordValid = true;
            this.isLocationPathConnectionValid = true;
            this.isLocationPasswordValid = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the backup task name.
        /// </summary>
        public string BackupScheduledTaskName
        {
            get { return this.backupScheduledTask; }
        }

        /// <summary>
        /// Gets the BackupSources.
        /// </summary>
        public IQiagenObservableList<string> BackupSources
        {
            get
            {
                // The list is filled lazily on first read, so it stays empty until something reads
                // this property. The count check stops a second read from adding duplicates.
                if (this.backupSources.Count.Equals(0))
                {
                    // Add backup sources when empty
                    this.backupSources.Add(Resources.Labels.Backup_RGAMInstanceTxt);
                    this.backupSources.Add(Resources.Labels.Backup_CustomDatabaseTxt);
                }

                return this.backupSources;
            }
        }

        /// <summary>
        /// Gets or sets the BackupSource. Radio button states.
        /// </summary>
        public string BackupSource
        {
            get { return this.backupSource; }
            set
            {
                // A null value is ignored, so once a source is chosen it can only be switched to
                // another non-null value, never cleared.
                if (value != null && this.backupSource != value)
                {
                    this.backupSource = value;
                    OnPropertyChanged("BackupSource");
                    // IsCustomServer and IsActivateBackupSourceSettings have no backing fields, so
                    // a change must be announced here for bound controls to refresh.
                    OnPropertyChanged("IsCustomServer");
                    OnPropertyChanged("IsActivateBackupSourceSettings");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is custom server].
        /// </summary>
        public bool IsCustomServer
        {
            // False while no source has been chosen: the setter ignores null and the constructor
            // leaves the field unset.
            get { return string.Equals(this.backupSource, Resources.Labels.Backup_CustomDatabaseTxt); }
        }

        /// <summary>
        /// Gets or sets DB Instance Name.
        /// </summary>
        public string DBInstanceName
        {
            get { return this.dbInstanceName; }
            set
            {
                if (this.dbInstanceName != value)
                {
                    this.dbInstanceName = value;
                    OnPropertyChanged("DBInstanceName");
                    OnPropertyChanged("IsActivateBackupSourceSettings");
                    // Editing any sign-in field clears an earlier failed result, so the error
                    // shows only for the values that were actually tested. The extra notification
                    // is raised even when the flag was already true.
                    this.IsConnectionValid = true;
                    OnPropertyChanged("IsConnectionValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User Name.
        /// </summary>
        public string DBUserName
        {
            get { return this.dbUserName; }
            set
            {
                if (this.dbUserName != value)
                {
                    this.dbUserName = value;
                    OnPropertyChanged("DBUserName");
                    OnPropertyChanged("IsActivateBackupSourceSettings");
                    this.IsConnectionValid = true;
                    OnPropertyChanged("IsConnectionValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        public string DBPassword
        {
            get { return this.dbPassword; }
            set
            {
                if (this.dbPassword != value)
                {
                    this.dbPassword = value;
                    OnPropertyChanged("DBPassword");
                    OnPropertyChanged("IsActivateBackupSourceSettings");
                    this.IsConnectionValid = true;
                    OnPropertyChanged("IsConnectionValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether password is valid.
        /// </summary>
        public bool IsPasswordValid
        {
            get { return this.isPasswordValid; }
            set
            {
                if (this.isPasswordValid != value)
                {
                    this.isPasswordValid = value;
                    OnPropertyChanged("IsPasswordValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable test connection].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable test connection]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableTestConnection
        {
            get { return this.isTestDbDone; }
            set
            {
                if (this.isTestDbDone != value)
                {
                    this.isTestDbDone = value;
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is connection check successful].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is connection check successful]; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnectionCheckSuccessful
        {
            get { return this.isConnectionCheckSuccessful; }
            set
            {
                if (this.isConnectionCheckSuccessful != value)
                {
                    this.isConnectionCheckSuccessful = value;
                    OnPropertyChanged("IsActivateBackupSourceSettings");
                    OnPropertyChanged("IsConnectionCheckSuccessful");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is connection valid].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is connection valid]; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnectionValid
        {
            get { return this.isConnectionValid; }
            set
            {
                if (this.isConnectionValid != value)
                {
                    this.isConnectionValid = value;
                    OnPropertyChanged("IsConnectionValid");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is activate backup source settings].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is activate backup source settings]; otherwise, <c>false</c>.
        /// </value>
        public bool IsActivateBackupSourceSettings
        {
            // Enabled only after a successful connection check, so the later settings stay locked
            // until the database sign-in has been tested.
            get { return this.IsConnectionCheckSuccessful; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is network path].
        /// </summary>
        public bool IsNetworkPath
        {
            get { return this.isNetworkPath; }
            set
            {
                if (this.isNetworkPath != value)
                {
                    this.isNetworkPath = value;
                    OnPropertyChanged("IsNetworkPath");
                    // Switching between local and network target clears the path and all
                    // credentials, so values typed for one kind never carry over to the other.
                    // Each clear also resets IsNetworkPathConnectionValid through the setters
                    // below.
                    this.PathLocation = string.Empty;
                    OnPropertyChanged("PathLocation");
                    this.BackupLocationDomain = string.Empty;
                    OnPropertyChanged("BackupLocationDomain");
                    this.BackupLocationUser = string.Empty;
                    OnPropertyChanged("BackupLocationUser");
                    this.BackupLocationPassword = string.Empty;
                    OnPropertyChanged("BackupLocationPassword");
                }
            }
        }

        /// <summary>
        /// Gets or sets the path location.
        /// </summary>
        public string PathLocation
        {
            get { return this.locationPath; }
            set
            {
                if (this.locationPath != value)
                {
                    this.locationPath = value;
                    OnPropertyChanged("PathLocation");
                    // Only a network path resets the network connection result; a local path has
                    // no connection test to clear.
                    if (this.IsNetworkPath)
                    {
                        this.IsNetworkPathConnectionValid = true;
                        OnPropertyChanged("IsActivateBackupNetworkSettings");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the backup location domain.
        /// </summary>
        public string BackupLocationDomain
        {
            get { return this.locationDomain; }
            set
            {
                if (this.locationDomain != value)
                {
                    this.locationDomain = value;
                    OnPropertyChanged("BackupLocationDomain");
                    // Changing the domain, user or password always clears the last network result,
                    // even when the target is local.
                    this.IsNetworkPathConnectionValid = true;
                    OnPropertyChanged("IsActivateBackupNetworkSettings");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the backup location user.
        /// </summary>
        public string BackupLocationUser
        {
            get { return this.locationUser; }
            set
            {
                if (this.locationUser != value)
                {
                    this.locationUser = value;
                    OnPropertyChanged("BackupLocationUser");
                    this.IsNetworkPathConnectionValid = true;
                    OnPropertyChanged("IsActivateBackupNetworkSettings");
                }
            }
        }

        /// <summary>
        /// Gets or sets the backup location password.
        /// </summary>
        public string BackupLocationPassword
        {
            get { return this.locationPassword; }
            set
            {
                if (this.locationPassword != value)
                {
                    this.locationPassword = value;
                    OnPropertyChanged("BackupLocationPassword");
                    this.IsNetworkPathConnectionValid = true;
                    OnPropertyChanged("IsActivateBackupNetworkSettings");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is backup location password valid].
        /// </summary>
        public bool IsBackupLocationPasswordValid
        {
            get { return this.isLocationPasswordValid; }
            set
            {
                if (this.isLocationPasswordValid != value)
                {
                    this.isLocationPasswordValid = value;
                    OnPropertyChanged("IsBackupLocationPasswordValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is network path valid.
        /// </summary>
        public bool IsNetworkPathValid
        {
            get { return this.isLocationPathValid; }
            set
            {
                if (this.isLocationPathValid != value)
                {
                    this.isLocationPathValid = value;
                    OnPropertyChanged("IsNetworkPathValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is network path tested.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is network path tested; otherwise, <c>false</c>.
        /// </value>
        public bool IsNetworkPathTested
        {
            get { return this.isLocationPathTested; }

            set
            {
                if (this.isLocationPathTested != value)
                {
                    this.isLocationPathTested = value;
                    OnPropertyChanged("IsNetworkPathTested");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is network path connection valid.
        /// </summary>
        public bool IsNetworkPathConnectionValid
        {
            get { return this.isLocationPathConnectionValid; }
            set
            {
                if (this.isLocationPathConnectionValid != value)
                {
                    this.isLocationPathConnectionValid = value;
                    OnPropertyChanged("IsNetworkPathConnectionValid");
                    OnPropertyChanged("IsActivateBackupNetworkSettings");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the backup file - mandatory field to facilitate changed file name backup.
        /// </summary>
        /// <value>
        /// The name of the backup.
        /// </value>
        public string BackupName
        {
            get { return this.backupName; }
            set
            {
                if (this.backupName != value)
                {
                    this.backupName = value;
                    OnPropertyChanged("BackupName");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is number of files limited].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is number of files limited]; otherwise, <c>false</c>.
        /// </value>
        public bool IsNumberOfFilesLimited
        {
            get { return this.isNumberOfFilesLimited; }
            set
            {
                if (this.isNumberOfFilesLimited != value)
                {
                    this.isNumberOfFilesLimited = value;
                    // Turning the limit off also clears the count, so a hidden old limit is never
                    // kept and used later.
                    if (!this.isNumberOfFilesLimited)
                    {
                        this.MaxBackupFile = null;
                    }

                    // Both names are raised because each of these two properties is bound together
                    // with the other.
                    OnPropertyChanged("IsNumberOfFilesLimited");
                    OnPropertyChanged("MaxBackupFile");
                }
            }
        }

        /// <summary>
        /// Gets or sets the max backup file.
        /// </summary>
        /// <value>
        /// The max backup file.
        /// </value>
        public int? MaxBackupFile
        {
            get { return this.numberOfBackupFiles; }
            set
            {
                // Setting a count does not turn IsNumberOfFilesLimited on; the two flags are set
                // separately.
                if (this.numberOfBackupFiles != value)
                {
                    this.numberOfBackupFiles = value;
                    OnPropertyChanged("MaxBackupFile");
                    OnPropertyChanged("IsNumberOfFilesLimited");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is remote database.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is remote database; otherwise, <c>false</c>.
        /// </value>
        public bool IsRemoteDatabase
        {
            get { return this.isRemoteDatabase; }
            set
            {
                if (this.isRemoteDatabase != value)
                {
                    this.isRemoteDatabase = value;
                    OnPropertyChanged("IsRemoteDatabase");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is mapped network drive.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mapped network drive; otherwise, <c>false</c>.
        /// </value>
        public bool IsMappedNetworkDrive
        {
            get
            {
                // A drive matches when the path starts with its root name, so "C:\" and
                // "C:\Backups" match drive "C:\", while an empty path matches no drive. A null path
                // makes StartsWith throw, so this must only be read after PathLocation is set.
                var mappedDrive = DriveInfo.GetDrives().FirstOrDefault(i => this.locationPath.StartsWith(i.Name, StringComparison.OrdinalIgnoreCase));

                if (mappedDrive == null)
                {
                    return false;
                }

                // Removable drives count as mapped network drives here, so a USB target takes the
                // same path as a network share.
                return (mappedDrive.DriveType == DriveType.Network || mappedDrive.DriveType == DriveType.Removable) ? true : false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is backup schedule.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is backup schedule; otherwise, <c>false</c>.
        /// </value>
        public bool IsActivateBackupSchedule
        {
            get { return this.isBackupSchedule; }
            set
            {
                if (this.isBackupSchedule != value)
                {
                    this.isBackupSchedule = value;
                    OnPropertyChanged("IsActivateBackupSchedule");
                }
            }
        }

        /// <summary>
        /// Gets or sets the initial time.
        /// </summary>
        /// <value>
        /// The initial time.
        /// </value>
        public DateTime? InitialTime
        {
            get { return this.initialTime; }
            set
            {
                if (this.initialTime != value)
                {
                    this.initialTime = value;
                    OnPropertyChanged("InitialTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is daily task.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is daily task; otherwise, <c>false</c>.
        /// </value>
        public bool IsDailyTask
        {
            get { return this.isDailyTask; }
            set
            {
                if (this.isDailyTask != value)
                {
                    this.isDailyTask = value;
                    OnPropertyChanged("IsDailyTask");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is monthly task.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is monthly task; otherwise, <c>false</c>.
        /// </value>
        public bool IsMonthlyTask
        {
            get { return this.isMonthlyTask; }
            set
            {
                if (this.isMonthlyTask != value)
                {
                    this.isMonthlyTask = value;
                    OnPropertyChanged("IsMonthlyTask");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is weekly task.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is weekly task; otherwise, <c>false</c>.
        /// </value>
        public bool IsWeeklyTask
        {
            get { return this.isWeeklyTask; }
            set
            {
                if (this.isWeeklyTask != value)
                {
                    this.isWeeklyTask = value;
                    OnPropertyChanged("IsWeeklyTask");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sunday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is sunday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSundaySelected
        {
            get { return this.isSunday; }
            set
            {
                if (this.isSunday != value)
                {
                    this.isSunday = value;
                    OnPropertyChanged("IsSundaySelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is monday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is monday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsMondaySelected
        {
            get { return this.isMonday; }
            set
            {
                if (this.isMonday != value)
                {
                    this.isMonday = value;
                    OnPropertyChanged("IsMondaySelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is tuesday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is tuesday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsTuesdaySelected
        {
            get { return this.isTuesday; }
            set
            {
                if (this.isTuesday != value)
                {
                    this.isTuesday = value;
                    OnPropertyChanged("IsTuesdaySelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is wednesday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is wednesday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsWednesdaySelected
        {
            get { return this.isWednesday; }
            set
            {
                if (this.isWednesday != value)
                {
                    this.isWednesday = value;
                    OnPropertyChanged("IsWednesdaySelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is thursday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is thursday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsThursdaySelected
        {
            get { return this.isThursday; }
            set
            {
                if (this.isThursday != value)
                {
                    this.isThursday = value;
                    OnPropertyChanged("IsThursdaySelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is friday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is friday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsFridaySelected
        {
            get { return this.isFriday; }
            set
            {
                if (this.isFriday != value)
                {
                    this.isFriday = value;
                    OnPropertyChanged("IsFridaySelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is saturday selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is saturday selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaturdaySelected
        {
            get { return this.isSaturday; }
            set
            {
                if (this.isSaturday != value)
                {
                    this.isSaturday = value;
                    OnPropertyChanged("IsSaturdaySelected");
                }
            }
        }

        /// <summary>
        /// Gets the days of month.
        /// </summary>
        public IQiagenObservableList<string> DaysOfMonth
        {
            get
            {
                // The list is filled only when empty, so reading it again does not append a second
                // set of days.
                if (this.daysOfMonth.Count.Equals(0))
                {
                    // Adds days 1 to 31 as invariant-culture strings, then "Last", giving 32
                    // entries. A value such as "31" is kept as text, so callers must handle months
                    // shorter than 31 days.
                    for (var i = 1; i < 32; i++)
                    {
                        this.daysOfMonth.Add(i.ToString(CultureInfo.InvariantCulture));
                    }

                    this.daysOfMonth.Add("Last");
                }

                return this.daysOfMonth;
            }
        }

        /// <summary>
        /// Gets or sets the day of month.
        /// </summary>
        public string DayOfMonth
        {
            get { return this.dayOfMonth; }
            set
            {
                // Null is ignored, so DayOfMonth keeps its last value and stays null only until
                // the first selection.
                if (value != null && this.dayOfMonth != value)
                {
                    this.dayOfMonth = value;
                    OnPropertyChanged("DayOfMonth");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid input.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid input; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidInput
        {
            get { return this.isValidInput; }
            set
            {
                if (this.isValidInput != value)
                {
                    this.isValidInput = value;
                    OnPropertyChanged("IsValidInput");
                }
            }
        }

        #endregion
    }
}
