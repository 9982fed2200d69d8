namespace RGAMBackupTool
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Security.Principal;
    using System.Windows;
    using Microsoft.Practices.Composite.Modularity;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Foundation;
    using Xceed.Wpf.DataGrid;
    using RGAMBackupTool.Resources;
    using ErrorMessages = RGAMBackupTool.Resources.ErrorMessages;

    /// <summary>
    /// This is the custom application class.
    /// </summary>
    [QiagenExcludeFromCodeCoverage("It does not make sense to cover the app entry point via unit tests since it is only the starting point of the application without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-05-19")]
    public partial class App : Application
    {
        
        #region Protected Methods

        /// <summary>
        /// Override the OnStartup method to do some pre-initialization for the underlying composite framework.
        /// </summary>
        /// <param name="e">The event parameter for the OnStartup method.</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // The admin check only runs on Windows XP and Server 2003; every later Windows version
            // skips it and starts without admin rights.
            if (IsWindowsXPOr2003() && !IsAdminUser())
            {
                MessageBox.Show(ErrorMessages.RGAMBackupTool_CheckAdmin_msg, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Shutdown does not stop this method, so the return is needed to keep the
                // bootstrapper from running after the message.
                this.Shutdown();
                return;
            }

            // only start the application as long there is no other application instance, otherwise we close this instance
            if (!IsAlreadyStarted())
            {
                //Need to set the license key for controls from Xceed.
                Xceed.Wpf.DataGrid.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";
                // The base startup runs only for the instance that actually starts, and only after
                // the grid license key is set.
                base.OnStartup(e);

                // Create and bootstrap application
                using (RGAMBackupToolBootstrapper bootstrapper = new RGAMBackupToolBootstrapper(this))
                {
                    // Run builds the whole shell and returns once it is up; the bootstrapper is
                    // disposed straight after, not at application exit.
                    bootstrapper.Run();
                }
            }
            else
            {
                // A second copy shows the message and exits before base startup or the
                // bootstrapper run.
                ShowApplicationAlreadyStartedMessage();
                this.Shutdown();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows the application already started message.
        /// </summary>
        private static void ShowApplicationAlreadyStartedMessage()
        {
            MessageBox.Show(ErrorMessages.RGAMBackupToolIsAlreadyStarted_msg, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Determines whether the current application is already started.
        /// </summary>
        /// <returns>
        /// True, in case the application is already started once, otherwise false.
        /// </returns>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the app via unit tests since it is without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        private static bool IsAlreadyStarted()
        {
            // The process name is taken from the assembly name, so this check misses another copy
            // whose executable has been renamed.
            string currentProcessName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            Process currentProcess = Process.GetCurrentProcess();
            // The current process is excluded by Id, so one running copy gives an empty list.
            var otherInstances = Process.GetProcessesByName(currentProcessName).Where(proc => proc.Id != currentProcess.Id).ToList();

            return otherInstances.Count > 0;
        }

        /// <summary>
        /// Determines whether the current user is administrator.
        /// </summary>
        /// <returns>True if the user is Admin user otherwise false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "RV:I want to catch a general exception because multiple types can occur.")]
        private static bool IsAdminUser()
        {
            // Any failure while reading the Windows identity counts as not being an administrator,
            // so the XP or 2003 start is refused.
            try
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the current system is Windows XP.
        /// </summary>
        public static bool IsWindowsXPOr2003()
        {
            // True only for the Windows NT platform with major version 5 and minor version 1 or
            // more, for example 5.1 or 5.2. Version 5.0 and version 6 or later give false.
            return !(Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major != 5 || Environment.OSVersion.Version.Minor < 1);
        }

        #endregion
    }
}
