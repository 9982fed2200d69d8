/*
 * Tests that resolve parts of the program's start-up chain from a container built by
 * ProgramContainer.Create and check what they expose before any window opens. The environment
 * provider's Configure must run before the environment registry is read, the status bar sets its
 * date only when Activate is called, and the about dialog reports the program's version strings.
 */
using System;
using System.Globalization;
using System.Linq;
using Qiagen.ApplicationFramework.Presentation.Environments;
using RGAMBackupTool.Dialogs;
using RGAMBackupTool.Dialogs.AboutDialog;
using RGAMBackupTool.Dialogs.Backup;
using RGAMBackupTool.Dialogs.BackupHistory;
using RGAMBackupTool.Dialogs.Restore;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.Program
{
    /// <summary>
    /// The parts of the start-up chain that run without WPF.
    /// </summary>
    public class StartupTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every fact gets its own
        /// container and nothing one test resolves carries into another.
        /// </summary>
        private readonly IUnityContainer container = ProgramContainer.Create();

        [Fact]
        public void ConfigureRegistersTheThreeEnvironmentsWithTheirOwnViewModels()
        {
            // Configure runs first so that the registry read on the next line sees the
            // environments it registered.
            this.container.Resolve<IEnvironmentConfigurationProvider>().Configure();

            // Cast throws InvalidCastException if any registered environment is of another type,
            // so the test also requires every environment to be a
            // SimpleIconSetApplicationEnvironment.
            var environments = this.container.Resolve<IEnvironmentRegistry>().Environments.Cast<SimpleIconSetApplicationEnvironment>().ToList();

            // Assert.Equal on sequences compares element by element, so the environments must be
            // registered in exactly the Backup, Restore, BackupHistory order.
            Assert.Equal(new[] { EnvironmentKeys.Backup, EnvironmentKeys.Restore, EnvironmentKeys.BackupHistory }, environments.Select(e => e.Id));
            Assert.All(environments, e => Assert.Equal("StandardEnvironmentsGroup", e.GroupName));
            Assert.Equal(new[] { typeof(BackupEnvironmentViewModel), typeof(RestoreEnvironmentViewModel), typeof(BackupHistoryEnvironmentViewModel) }, environments.Select(e => e.ViewModelType));
            Assert.Equal(new[] { "Backup", "Restore", "Backup History" }, environments.Select(e => e.DisplayName));
            Assert.All(environments, e => Assert.NotNull(e.ActiveIconUri));
        }

        [Fact]
        public void StatusBarShowsTodaysDateOnceActivated()
        {
            var statusBar = (StatusBarViewModel)this.container.Resolve<IStatusBarViewModel>();
            // Before Activate the view model has no date at all, not an empty string.
            Assert.Null(statusBar.CurrentDate);

            statusBar.Activate();

            // The expected text uses the long date pattern "D" of the current UI culture, so the
            // test holds in any culture the runner uses.
            Assert.Equal(DateTime.Now.ToString("D", CultureInfo.CurrentUICulture), statusBar.CurrentDate);
        }

        [Fact]
        public void AboutDialogGivesTheProgramsVersion()
        {
            var about = (AboutDialogViewModel)this.container.Resolve<IAboutDialogViewModel>();

            Assert.Equal("1.0.0.0", about.DisplayedVersion);
            Assert.Equal("Version 1.0.0.0", about.AdditionalInformation);
            Assert.Equal("RGAM Database Backup Tool", Resources.Labels.AboutDialog_SoftwareNameTxt);
        }
    }
}
