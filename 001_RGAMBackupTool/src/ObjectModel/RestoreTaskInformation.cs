using Qiagen.ApplicationFramework.Foundation.Model;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;

namespace RGAMBackupTool.ObjectModel
{
    /// <summary>
    /// Defines the properties associated with the Restore workflow.
    /// </summary>
    public class RestoreTaskInformation : ObjectModelBase
    {
        #region Variables

        /// <summary>
        /// Created once in the constructor and never replaced; the getter fills it lazily.
        /// </summary>
        private readonly IQiagenObservableList<string> _restoreSources;
        private string _restoreSource;
        private string _dbInstanceName; 
        private string _dbUserName;
        private string _dbPassword;
        /// <summary>
        /// Starts true so the form shows no password error before the user types anything.
        /// </summary>
        private bool _isDBPasswordValid;
        private string _adminUserName;
        private string _adminPassword;
        private bool _isAdminPasswordValid;

        private bool _enableTestConnection;
        private bool _isConnectionCheckSuccessful;
        /// <summary>
        /// Starts true; every credential or instance setter resets it to true after a change.
        /// </summary>
        private bool _isConnectionValid;

        private string _pathLocation;

        private bool _isValidInput;

        #endregion

        #region Constructor
        /// <summary>
        /// Creates the Restore Task Information instance.
        /// </summary>
        public RestoreTaskInformation()
        {
            // The list must exist before RestoreSources is read, since its getter checks Count and
            // adds to it.
            _restoreSources = new QiagenObservableList<string>();
            _isDBPasswordValid = true;
            _isAdminPasswordValid = true;
            _isConnectionValid = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of Restore sources. 
        /// </summary>
        /// <value>Observable list data type.</value>
        public IQiagenObservableList<string> RestoreSources
        {
            get
            {
                // The two labels are added only while the list is empty, so repeated reads do not
                // duplicate them.
                if (_restoreSources.Count.Equals(0))
                {
                    _restoreSources.Add(RGAMBackupTool.Resources.Labels.Backup_RGAMInstanceTxt);
                    _restoreSources.Add(RGAMBackupTool.Resources.Labels.Backup_CustomDatabaseTxt);
                }

                return _restoreSources;
            }
        }

        /// <summary>
        /// Gets or sets the selected source for restore.
        /// </summary>
        /// <value>selected source for restore</value>
        public string RestoreSource
        {
            get { return _restoreSource; }
            set
            {
                // Null is ignored, so once a source is chosen it cannot be cleared back to null
                // through this setter.
                if (value != null && _restoreSource != value)
                {
                    _restoreSource = value;
                    OnPropertyChanged("RestoreSource");
                    // IsCustomServer and IsValidInput derive from the source, so bound views are
                    // told to re-read them.
                    OnPropertyChanged("IsCustomServer");
                    OnPropertyChanged("IsValidInput");
                }
            }
        }

        /// <summary>
        /// Gets whether the custom server option.
        /// </summary>
        /// <value>TRUE if the selected restore source is Custom server</value>
        public bool IsCustomServer
        {
            // False while no source has been selected, because _restoreSource starts null.
            get { return string.Equals(_restoreSource, RGAMBackupTool.Resources.Labels.Backup_CustomDatabaseTxt); }
        }

        /// <summary>
        /// Gets or sets the db Instance name.
        /// </summary>
        /// <value>db Instance Name</value>
        public string DBInstanceName
        {
            get
            {
                return _dbInstanceName; 
            }
            set
            {
                if (_dbInstanceName != value)
                {
                    _dbInstanceName = value;
                    OnPropertyChanged("DBInstanceName"); 
                    OnPropertyChanged("IsValidInput");
                    // Editing connection details marks the connection valid again, clearing any
                    // earlier failed-test state.
                    IsConnectionValid = true;
                    // Only raises the notification; the _enableTestConnection value itself is not
                    // changed here.
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets the db user name.
        /// </summary>
        /// <value>db User Name</value>
        public string DBUserName
        {
            get
            {
                return _dbUserName; 
            }
            set
            {
                if (_dbUserName != value)
                {
                    _dbUserName = value;
                    OnPropertyChanged("DBUserName");
                    OnPropertyChanged("IsValidInput");
                    // Same reset as for the instance name: any change to login details discards
                    // the earlier connection verdict.
                    IsConnectionValid = true;
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets the db password.
        /// </summary>
        /// <value>db Password</value>
        public string DBPassword
        {
            get
            {
                return _dbPassword;
            }
            set
            {
                if (_dbPassword != value)
                {
                    _dbPassword = value;
                    OnPropertyChanged("DBPassword");
                    OnPropertyChanged("IsValidInput");
                    // The password change also resets the connection verdict so a new test can be
                    // run.
                    IsConnectionValid = true;
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the db password is valid.
        /// </summary>
        /// <value>whether the db password is valid or not</value>
        public bool IsDBPasswordValid
        {
            get { return _isDBPasswordValid; }
            set
            {
                if (_isDBPasswordValid != value)
                {
                    _isDBPasswordValid = value;
                    OnPropertyChanged("IsDBPasswordValid");
                    OnPropertyChanged("CanBeCreated");
                }
            }
        }

        /// <summary>
        /// Gets or sets the admin user name.
        /// </summary>
        /// <value>Admin User Name</value>
        public string AdminUserName
        {
            get
            {
                return _adminUserName;
            }
            set
            {
                if (_adminUserName != value)
                {
                    _adminUserName = value;
                    OnPropertyChanged("AdminUserName");
                    OnPropertyChanged("IsValidInput");
                    // Changing the admin login resets the connection verdict like the database
                    // credentials do.
                    IsConnectionValid = true;
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Admin password.
        /// </summary>
        /// <value>Admin Password</value>
        public string AdminPassword
        {
            get
            {
                return _adminPassword;
            }
            set
            {
                if (_adminPassword != value)
                {
                    _adminPassword = value;
                    OnPropertyChanged("AdminPassword");
                    OnPropertyChanged("IsValidInput");
                    IsConnectionValid = true;
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the admin password is valid.
        /// </summary>
        /// <value>whether the admin password is valid or not</value>
        public bool IsAdminPasswordValid
        {
            get { return _isAdminPasswordValid; }
            set
            {
                if (_isAdminPasswordValid != value)
                {
                    _isAdminPasswordValid = value;
                    OnPropertyChanged("IsAdminPasswordValid");
                    OnPropertyChanged("CanBeCreated");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the test connection button is enabled.
        /// </summary>
        /// <value>flag determining whether the button is enabled.</value>
        public bool EnableTestConnection
        {
            get { return _enableTestConnection; }
            set
            {
                if (_enableTestConnection != value)
                {
                    _enableTestConnection = value;
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether test connection is successful.
        /// </summary>
        /// <value>flag determining whether test connection is successful.</value>
        public bool IsConnectionCheckSuccessful
        {
            get { return _isConnectionCheckSuccessful; }
            set
            {
                if (_isConnectionCheckSuccessful != value)
                {
                    _isConnectionCheckSuccessful = value;
                    OnPropertyChanged("IsConnectionCheckSuccessful");
                    // IsValidInput is only notified here, its stored value is not recomputed by
                    // this class.
                    OnPropertyChanged("IsValidInput");
                    // IsActivateRestoreSourceSettings mirrors this flag, so it must be notified on
                    // every change.
                    OnPropertyChanged("IsActivateRestoreSourceSettings");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the connection is valid.
        /// </summary>
        /// <value>flag determining whether the connection is valid.</value>
        public bool IsConnectionValid
        {
            get { return _isConnectionValid; }
            set
            {
                if (_isConnectionValid != value)
                {
                    _isConnectionValid = value; 
                    // Raises EnableTestConnection though that property's stored value is set
                    // separately.
                    OnPropertyChanged("EnableTestConnection");
                }
            }
        }

        /// <summary>
        /// Gets whether test connection is successful to activate restore source settings..
        /// </summary>
        /// <value>flag determining whether test connection is successful.</value>
        public bool IsActivateRestoreSourceSettings
        {
            // Has no field of its own; it changes exactly when IsConnectionCheckSuccessful does.
            get { return IsConnectionCheckSuccessful; }
        }

        /// <summary>
        /// Gets or sets the file name that should be restored along with the target location.
        /// </summary>
        /// <value>path to find the file name that should be restored with target location.</value>
        public string PathLocation
        {
            get
            {
                return _pathLocation;
            }
            set
            {
                if (_pathLocation != value)
                {
                    _pathLocation = value;
                    OnPropertyChanged("PathLocation");
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag of the validity of the input.
        /// </summary>
        /// <value>flag to let whether the input state is valid for back up or not.</value>
        public bool IsValidInput
        {
            get
            {
                // Returns only the stored flag; the setters that notify IsValidInput do not update
                // it, so an external setter must.
                return _isValidInput;
            }
            set
            {
                if (_isValidInput != value)
                {
                    _isValidInput = value;
                    OnPropertyChanged("IsValidInput");
                }
            }
        }

        #endregion
    }
}
