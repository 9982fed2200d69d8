namespace RGAMBackupTool.Utility
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Mail;
    using Ralsatra.GalteLin.Model;
    using Ralsatra.GalteLin.Services;

    /// <summary>
    /// Mock security configuration that always reports a passed license check.
    /// </summary>
    public class SecurityConfigurationMock : ISecurityConfiguration
    {
        #region Private Fields
        /// <summary>
        /// Reference of the icon file
        /// </summary>
        private static readonly Uri AppIcon = new Uri("pack://application:,,,/RGAMBackupTool;component/Images/AppIcon.ico");

        /// <summary>
        /// Reference of UseCliaCompliantPasswordRules flag
        /// </summary>
        private bool useCliaPasswordRule;

        /// <summary>
        /// Reference of LicenseCheckPassed flag
        /// </summary>
        private bool licensePassed;

        /// <summary>
        /// Reference of PasswordPolicyType flag
        /// </summary>
        private PasswordPolicyType passwordPolicyType;

        /// <summary>
        /// Reference of smtpClient
        /// </summary>
        private SmtpClient smtpClient;

        /// <summary>
        /// Reference of ClientEmailId
        /// </summary>
        private string clientEmailId;

        /// <summary>
        /// Reference of ServiceEmailId
        /// </summary>
        private string serviceEmailId;

        /// <summary>
        /// Reference of last logged in user
        /// </summary>
        private string lastLoggedInUser;

        /// <summary>
        /// Reference of PasswordHistoryCount
        /// </summary>
        private int passwordHistoryCount;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SecurityConfigurationMock class.
        /// </summary>
        public SecurityConfigurationMock()
        {
            // The only field set here; every other setting keeps its default value (false, zero or
            // null).
            this.licensePassed = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets promt user before password expiry
        /// </summary>
        public TimeSpan PasswordExpirationRange
        {
            // Zero for both time spans, so expiry and auto-lock each get a duration of zero.
            get { return TimeSpan.Zero; }
        }

        /// <summary>
        /// Gets reset time duration of the application
        /// </summary>
        public TimeSpan AutoLockTimeSpan
        {
            get { return TimeSpan.Zero; }
        }

        /// <summary>
        /// Gets Name of the application
        /// </summary>
        public string ApplicationName
        {
            // Name and version come from the assembly that holds this class, not from the entry
            // assembly.
            get { return typeof(SecurityConfigurationMock).Assembly.GetName().Name; }
        }

        /// <summary>
        /// Gets Uri of the Application name Icon
        /// </summary>
        public Uri ApplicationNameIcon
        {
            get { return AppIcon; }
        }

        /// <summary>
        /// Gets a value indicating whether use CliaPassword Complaint rules
        /// </summary>
        public bool UseCliaCompliantPasswordRules
        {
            // Never assigned, so this is always false.
            get { return this.useCliaPasswordRule; }
        }

        /// <summary>
        /// Gets Application version as present in Properties of the assembly
        /// </summary>
        public string ApplicationVersion
        {
            get { return typeof(SecurityConfigurationMock).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// Gets or sets Password policy type to indicate CLIA/DVCS
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public PasswordPolicyType PasswordPolicyType
        {
            get { return this.passwordPolicyType; }
            // The private setters are never called, so these values stay at their defaults for the
            // life of the object.
            private set { this.passwordPolicyType = value; }
        }

        /// <summary>
        /// Gets or sets SMTP client
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public SmtpClient SmtpClient
        {
            get { return this.smtpClient; }
            private set { this.smtpClient = value; }
        }

        /// <summary>
        /// Gets or sets Client email id
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string ClientEmailId
        {
            get { return this.clientEmailId; }
            private set { this.clientEmailId = value; }
        }

        /// <summary>
        /// Gets or sets Email Id of the service
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public string ServiceEmailId
        {
            get { return this.serviceEmailId; }
            private set { this.serviceEmailId = value; }
        }

        /// <summary>
        /// Gets or sets Last logged in user
        /// </summary>
        public string LastLoggedInUser
        {
            get { return this.lastLoggedInUser; }
            // The only property with a public setter; the value lives only in this instance.
            set { this.lastLoggedInUser = value; }
        }

        /// <summary>
        /// Gets or sets Number of Passwords remembered
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public int PasswordHistoryCount
        {
            get { return this.passwordHistoryCount; }
            private set { this.passwordHistoryCount = value; }
        }

        /// <summary>
        /// Gets a value indicating whether License check is pass or not
        /// </summary>
        public bool LicenseCheckPassed
        {
            get
            {
                // Always true, because only the constructor writes this field.
                return this.licensePassed;
            }
        }

        #endregion

    }
}
