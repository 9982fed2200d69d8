namespace RGAMBackupTool.Resources.Icons.Environments
{
    using System;

    /// <summary>
    /// Icon uri's for environment selector Icon urls
    /// </summary>
    public static class EnvironmentSelectorIconPaths
    {
        /// <summary>
        /// These are pack URIs relative to the RGAMBackupTool assembly, so the images must be
        /// compiled into that assembly as resources at these exact paths.
        /// </summary>
        private static readonly Uri BackupActiveIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/BackupActive.png", UriKind.Relative);
        private static readonly Uri BackupEnabledIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/BackupEnabled.png", UriKind.Relative);
        private static readonly Uri BackupDisabledIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/BackupDisabled.png", UriKind.Relative);

        /// <summary>
        /// The restore set follows the same naming pattern, with the environment name followed by
        /// Active, Enabled or Disabled.
        /// </summary>
        private static readonly Uri RestoreActiveIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/RestoreActive.png", UriKind.Relative);
        private static readonly Uri RestoreEnabledIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/RestoreEnabled.png", UriKind.Relative);
        private static readonly Uri RestoreDisabledIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/RestoreDisabled.png", UriKind.Relative);

        /// <summary>
        /// The backup history images use the full "BackupHistory" prefix, so they do not clash with
        /// the backup images.
        /// </summary>
        private static readonly Uri BackupHistoryActiveIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/BackupHistoryActive.png", UriKind.Relative);
        private static readonly Uri BackupHistoryEnabledIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/BackupHistoryEnabled.png", UriKind.Relative);
        private static readonly Uri BackupHistoryDisabledIconUriField = new Uri("/RGAMBackupTool;component/Resources/Images/BackupHistoryDisabled.png", UriKind.Relative);

        /// <summary>
        /// Gets the active icon uri for backup environment.
        /// </summary>
        /// <value>
        /// The active icon uri.
        /// </value>
        public static Uri BackupActiveIconUri
        {
            // Every property returns the same cached Uri instance instead of building a new one on
            // each call.
            get { return BackupActiveIconUriField; }
        }

        /// <summary>
        /// Gets the enabled icon uri for backup environment.
        /// </summary>
        /// <value>
        /// The enabled icon uri.
        /// </value>
        public static Uri BackupEnabledIconUri
        {
            get { return BackupEnabledIconUriField; }
        }

        /// <summary>
        /// Gets the disabled icon uri for backup environment.
        /// </summary>
        /// <value>
        /// The disabled icon uri.
        /// </value>
        public static Uri BackupDisabledIconUri
        {
            get { return BackupDisabledIconUriField; }
        }

        /// <summary>
        /// Gets the active icon uri for restore environment.
        /// </summary>
        /// <value>
        /// The active icon uri.
        /// </value>
        public static Uri RestoreActiveIconUri
        {
            get { return RestoreActiveIconUriField; }
        }

        /// <summary>
        /// Gets the enabled icon uri for restore environment.
        /// </summary>
        /// <value>
        /// The enabled icon uri.
        /// </value>
        public static Uri RestoreEnabledIconUri
        {
            get { return RestoreEnabledIconUriField; }
        }

        /// <summary>
        /// Gets the disabled icon uri for restore environment.
        /// </summary>
        /// <value>
        /// The disabled icon uri.
        /// </value>
        public static Uri RestoreDisabledIconUri
        {
            get { return RestoreDisabledIconUriField; }
        }

        /// <summary>
        /// Gets the active icon uri for backup history environment.
        /// </summary>
        /// <value>
        /// The active icon uri.
        /// </value>
        public static Uri BackupHistoryActiveIconUri
        {
            get { return BackupHistoryActiveIconUriField; }
        }

        /// <summary>
        /// Gets the enabled icon uri for backup history environment.
        /// </summary>
        /// <value>
        /// The enabled icon uri.
        /// </value>
        public static Uri BackupHistoryEnabledIconUri
        {
            get { return BackupHistoryEnabledIconUriField; }
        }

        /// <summary>
        /// Gets the disabled icon uri for backup history environment.
        /// </summary>
        /// <value>
        /// The disabled icon uri.
        /// </value>
        public static Uri BackupHistoryDisabledIconUri
        {
            get { return BackupHistoryDisabledIconUriField; }
        }
    }
}
