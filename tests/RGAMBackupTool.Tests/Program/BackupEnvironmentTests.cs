/*
 * Drives the Backup page's view model through the program's container, with the scheduled-task
 * wrapper replaced by a double that records its calls and the dialogs answered by DialogDoubles.
 * Each test gets its own container and a temporary storage folder, and the saved backup
 * configuration is deleted both before and after each test so no test reads another's settings.
 * Most tests start from OpenTestedPage, which tests the connection to the built-in instance and
 * then fills the folder, name and limit; commands are run through the Completion helper, and two
 * tests run the database service tool directly on the saved configuration.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Practices.Composite.Regions;
using Qiagen.ApplicationFramework.Presentation.Regions;
using RGAMBackupTool.Dialogs.Backup;
using RGAMBackupTool.Resources;
using RGAMBackupTool.Services;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using RGAMBackupTool.Utility.TaskScheduler;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.Program
{
    /// <summary>
    /// The jobs of the Backup page, from its view model as the environment selector creates it.
    /// </summary>
    public class BackupEnvironmentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets a fresh
        /// container and folder.
        /// </summary>
        private readonly IUnityContainer container = ProgramContainer.Create();
        private readonly DialogDoubles dialogs;
        /// <summary>
        /// Registered in the constructor before any view model is resolved, so the page's
        /// scheduled-task requests land in its Calls list.
        /// </summary>
        private readonly TaskSchedulerDouble scheduler = new TaskSchedulerDouble();
        private readonly IPathResolver paths;
        /// <summary>
        /// The GUID keeps runs apart, and the space in the name means each backup here goes through
        /// a folder path that holds one.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "backups " + Guid.NewGuid().ToString("N"));

        public BackupEnvironmentTests()
        {
            this.container.RegisterInstance<ITaskSchedulerWrapper>(this.scheduler);
            // Taken from the container, so it is the same instance the page's dialogs report to,
            // which the assertions on its lists rely on.
            this.dialogs = this.container.Resolve<DialogDoubles>();
            this.paths = this.container.Resolve<IPathResolver>();
            // A configuration left by an earlier run would make the save and restore tests start
            // from stale settings.
            ProgramContainer.Delete(this.paths.BackupConfigurationFolderPath, this.paths.BackupConfigurationFileName);
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            ProgramContainer.Delete(this.paths.BackupConfigurationFolderPath, this.paths.BackupConfigurationFileName);
            // Recursive, because tests leave backup zips and copied configuration files in the
            // folder.
            Directory.Delete(this.folder, true);
        }

        private BackupEnvironmentViewModel OpenPage()
        {
            // Prepared and activated as the environment selector would, so the page's validation
            // messages already exist before a test changes anything.
            var page = (BackupEnvironmentViewModel)this.container.Resolve<IBackupEnvironmentViewModel>();
            page.Prepare(this.container.Resolve<IRegionManager>(), StandardRegionNames.EnvironmentRegion);
            page.Activate();
            return page;
        }

        private void Run(Qiagen.ApplicationFramework.Presentation.Commands.QiagenCommand command)
        {
            Completion.Run(this.container, command);
        }

        /// <summary>A page with the built-in instance tested and a local folder, a name and a limit.</summary>
        private BackupEnvironmentViewModel OpenTestedPage()
        {
            var page = this.OpenPage();
            page.TaskDetails.BackupSource = Labels.Backup_RGAMInstanceTxt;
            // The connection is tested before the other fields are filled; this leaves exactly one
            // success information in the dialogs, which the connection test checks.
            this.Run(page.TestConnectionCommand);
            page.TaskDetails.PathLocation = this.folder;
            page.TaskDetails.BackupName = "Nightly";
            page.TaskDetails.IsNumberOfFilesLimited = true;
            // A limit of two lets three backups show that the oldest one is removed.
            page.TaskDetails.MaxBackupFile = 2;
            return page;
        }

        [Fact]
        public void EnteredSettingsAreValidatedAndMarkThePageDirty()
        {
            var page = this.OpenPage();
            // A fresh page has no source, so validation asks for one and saving stays disabled.
            Assert.Contains("Select the database to back up.", page.Messages.Select(m => m.MessageOnly));
            Assert.False(page.SaveSettingsCommand.CanExecute(null));

            page.TaskDetails.BackupSource = Labels.Backup_RGAMInstanceTxt;

            // Choosing the built-in instance fills in its server name and marks the settings
            // changed, while the connection still has to be tested.
            Assert.Equal("localhost", page.TaskDetails.DBInstanceName);
            var messages = page.Messages.Select(m => m.MessageOnly).ToList();
            Assert.Contains("Test the connection to the database server.", messages);
            Assert.Contains("The settings have unsaved changes.", messages);
            Assert.True(page.TestConnectionCommand.CanExecute(null));
            Assert.False(page.CreateBackupCommand.CanExecute(null));
        }

        [Fact]
        public void ValidatorReportsTheFolderNameAndLimitRules()
        {
            var page = this.OpenTestedPage();
            var validator = this.container.Resolve<RGAMBackupTool.Services.Helper.IBackupInputValidator>();
            // Calls the validator directly, so each rule's message can be looked for on its own,
            // apart from the page's other messages.
            Func<string[]> messages = () => validator.Validate(page.TaskDetails).Select(r => r.Message).ToArray();

            // Each path below breaks one rule: relative, missing, a network share, and trailing
            // spaces.
            page.TaskDetails.PathLocation = @"backups\nightly";
            Assert.Contains("The storage folder is not a valid path.", messages());
            page.TaskDetails.PathLocation = @"C:\no such folder\backups";
            Assert.Contains("The storage folder does not exist.", messages());
            page.TaskDetails.PathLocation = @"\\server\share";
            Assert.Contains("Enter a local folder.", messages());
            page.TaskDetails.PathLocation = @"C:\backups ";
            Assert.Contains("The storage folder must not begin or end with spaces.", messages());

            page.TaskDetails.BackupName = string.Empty;
            Assert.Contains("Enter a backup name.", messages());
            // Zero and 1000 lie below and above the accepted range of file counts.
            page.TaskDetails.MaxBackupFile = 0;
            Assert.Contains("The number of backup files must be more than zero.", messages());
            page.TaskDetails.MaxBackupFile = 1000;
            Assert.Contains("The number of backup files is too large.", messages());

            // With the schedule active and only the weekly option chosen, the validator asks for
            // at least one weekday.
            page.TaskDetails.IsActivateBackupSchedule = true;
            page.TaskDetails.IsDailyTask = false;
            page.TaskDetails.IsWeeklyTask = true;
            Assert.Contains("Select at least one day of the week.", messages());
            page.TaskDetails.IsWeeklyTask = false;
            page.TaskDetails.IsMonthlyTask = true;
            // Day 31 is reported because months with fewer days would get no backup.
            page.TaskDetails.DayOfMonth = "31";
            Assert.Contains("Not every month has a day 31; in those months no backup is made.", messages());
        }

        [Fact]
        public void ConnectionTestSucceedsForTheBuiltInInstanceAndFailsForAWrongPassword()
        {
            var page = this.OpenTestedPage();
            // The only information is the one from OpenTestedPage's connection test.
            Assert.Equal(new[] { "The connection to the database server succeeded." }, this.dialogs.Informations);
            Assert.True(page.TaskDetails.IsConnectionCheckSuccessful);

            // A custom database with a wrong password must turn the earlier success into a failure
            // and report the server's login error after the page's prefix.
            page.TaskDetails.BackupSource = Labels.Backup_CustomDatabaseTxt;
            page.TaskDetails.DBInstanceName = SqlServer.Instance;
            page.TaskDetails.DBUserName = SqlServer.AdminUser;
            page.TaskDetails.DBPassword = "wrong";
            this.Run(page.TestConnectionCommand);

            Assert.Equal("The connection to the database server failed: Login failed for user 'sa' on the database server instance 'localhost'.", this.dialogs.Errors.Single());
            Assert.False(page.TaskDetails.IsConnectionCheckSuccessful);
        }

        [Fact]
        public void NetworkPathTestReportsWhatTheShareConnectionAnswers()
        {
            var page = this.OpenTestedPage();
            page.TaskDetails.IsNetworkPath = true;
            page.TaskDetails.PathLocation = @"\\server\backups";
            page.TaskDetails.BackupLocationDomain = "LAB";
            page.TaskDetails.BackupLocationUser = "backup";
            page.TaskDetails.BackupLocationPassword = "secret";
            var changed = new System.Collections.Generic.List<string>();
            // Property names are recorded to show that the validity flag is announced even though
            // the check failed.
            page.TaskDetails.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            this.Run(page.TestCommand);

            // UNC shares need Windows (mpr.dll); elsewhere the connection's own error comes back.
            Assert.StartsWith("The network path could not be used: ", this.dialogs.Errors.Single());
            Assert.False(page.TaskDetails.IsNetworkPathTested);
            Assert.Contains("IsNetworkPathConnectionValid", changed);
        }

        [Fact]
        public void SavedSettingsHoldEncryptedPasswordsAndCreateTheScheduledTask()
        {
            var page = this.OpenTestedPage();
            page.TaskDetails.BackupSource = Labels.Backup_CustomDatabaseTxt;
            page.TaskDetails.DBInstanceName = SqlServer.Instance;
            page.TaskDetails.DBUserName = SqlServer.AdminUser;
            page.TaskDetails.DBPassword = SqlServer.AdminPassword;
            this.Run(page.TestConnectionCommand);
            page.TaskDetails.PathLocation = this.folder;
            page.TaskDetails.BackupName = "Nightly";
            page.TaskDetails.IsNumberOfFilesLimited = true;
            page.TaskDetails.MaxBackupFile = 2;
            // With the schedule active, the save must ask the scheduler to create the task, and it
            // makes no other scheduler call.
            page.TaskDetails.IsActivateBackupSchedule = true;
            // The validator takes drive-letter paths only; the save itself checks that the folder exists.
            Assert.Equal(new[] { "The storage folder is not a valid path." }, page.Messages.Select(m => m.MessageOnly).Where(m => !m.Contains("unsaved")));

            this.Run(page.SaveSettingsCommand);

            Assert.Empty(this.dialogs.Errors);
            Assert.Equal("The backup settings were saved.", this.dialogs.Informations.Last());
            Assert.Equal(new[] { "create BackupScheduledTask" }, this.scheduler.Calls);
            var saved = this.container.Resolve<IBackupConfigurationService>().ReadBackupConfigurationFromXml();
            Assert.Equal(this.folder, saved.PathLocation);
            Assert.Equal(2, saved.MaxBackupFile);
            // The stored password differs from the entered one but decrypts back to it through the
            // program's encryption service.
            Assert.True(saved.PasswordsEncrypted);
            Assert.NotEqual(SqlServer.AdminPassword, saved.DBPassword);
            Assert.Equal(SqlServer.AdminPassword, this.container.Resolve<IEncryptionHelperService>().DecryptData(saved.DBPassword));
            // Saving clears the unsaved-changes message.
            Assert.DoesNotContain("The settings have unsaved changes.", page.Messages.Select(m => m.MessageOnly));
        }

        [Fact]
        public void SavingToAMissingFolderIsRefused()
        {
            var page = this.OpenTestedPage();
            // The parent folder exists, the folder itself does not.
            page.TaskDetails.PathLocation = Path.Combine(this.folder, "missing");

            this.Run(page.SaveSettingsCommand);

            Assert.Equal("The storage folder does not exist.", this.dialogs.Errors.Single());
            // The refused save still makes one scheduler call, a disable, with the schedule left
            // off, and writes no configuration file.
            Assert.Equal(new[] { "disable BackupScheduledTask" }, this.scheduler.Calls);
            Assert.Null(this.container.Resolve<IBackupConfigurationService>().ReadBackupConfigurationFromXml());
        }

        [Fact]
        public void SavedSettingsAreReloadedAfterTheConfirmation()
        {
            var page = this.OpenTestedPage();
            // Before any save there is nothing to reload, which the page reports as information.
            page.RestoreSettingsCommand.Execute(null);
            Assert.Equal("No saved backup settings were found.", this.dialogs.Informations.Last());

            this.Run(page.SaveSettingsCommand);
            // Changing the name after the save marks the settings changed, and restoring is
            // available.
            page.TaskDetails.BackupName = "Changed";
            Assert.True(page.RestoreSettingsCommand.CanExecute(null));

            // ConfirmationAnswer is still OK, so the reload goes ahead after the question.
            page.RestoreSettingsCommand.Execute(null);

            Assert.Equal("Discard the changes and reload the saved settings?", this.dialogs.Confirmations.Last());
            Assert.Equal("Nightly", page.TaskDetails.BackupName);
            // The source comes back from the file as well as the name.
            Assert.Equal(Labels.Backup_RGAMInstanceTxt, page.TaskDetails.BackupSource);
            Assert.DoesNotContain("The settings have unsaved changes.", page.Messages.Select(m => m.MessageOnly));
        }

        [Fact]
        public void CreatedBackupsAreZippedIntoTheFolderAndTheOldestBeyondTheLimitDeleted()
        {
            var page = this.OpenTestedPage();
            this.Run(page.SaveSettingsCommand);
            var history = this.container.Resolve<IBackupHistoryService>();
            // The history is not cleared between tests, so only jobs appended after this count are
            // checked.
            int jobsBefore = history.ReadBackupHistoryFromXml().BackupJobs.Count;

            // What the page's CreateBackupCommand hands the service, with the configuration file in
            // a folder whose name holds a space.
            var configuration = Path.Combine(this.folder, "backup configuration.xml");
            // The tool reads the copy, whose folder and file names both hold spaces.
            File.Copy(Path.Combine(this.paths.BackupConfigurationFolderPath, this.paths.BackupConfigurationFileName), configuration);
            // Three runs against a limit of two: afterwards only the two newest zips may remain.
            var results = Enumerable.Range(1, 3).Select(i => Completion.RunTool(this.container, new DBServiceToolExecutionPayload { Arguments = configuration })).ToList();

            Assert.All(results, r => Assert.True(r.Success));
            var files = Directory.GetFiles(this.folder, "Nightly_*.zip");
            Assert.Equal(2, files.Length);
            using (var zip = ZipFile.OpenRead(files[0]))
            {
                // Each zip holds a single entry, the database's data file.
                Assert.Equal("RGAMDatabase.xml", zip.Entries.Single().Name);
            }

            var jobs = history.ReadBackupHistoryFromXml().BackupJobs.Skip(jobsBefore).ToList();
            Assert.Equal(3, jobs.Count);
            Assert.All(jobs, j => Assert.Equal(ToolJobStatus.RunSuccessful, j.ToolJobStatus));
            // With the timestamps in the names, the file sorting last is the newest, and the last
            // job must name it.
            Assert.Equal(Path.GetFileName(files.Max()), jobs.Last().BackupFileName);
        }

        [Fact]
        public void TheFileLimitDeletesOnlyTheOldestBackupsOfItsOwnName()
        {
            var page = this.OpenTestedPage();
            page.TaskDetails.MaxBackupFile = 1;
            this.Run(page.SaveSettingsCommand);
            var older = Path.Combine(this.folder, "Nightly_20200101_000000000.zip");
            // Shares the prefix Nightly_ but belongs to another backup name, so the limit must
            // leave it alone.
            var otherName = Path.Combine(this.folder, "Nightly_Extra_20200102_000000000.zip");
            File.WriteAllText(older, string.Empty);
            File.WriteAllText(otherName, string.Empty);

            // A run with a limit of one keeps only its new zip and deletes the older one of the
            // same name.
            var result = Completion.RunTool(this.container, new DBServiceToolExecutionPayload { Arguments = Path.Combine(this.paths.BackupConfigurationFolderPath, this.paths.BackupConfigurationFileName) });

            Assert.True(result.Success);
            Assert.False(File.Exists(older));
            Assert.True(File.Exists(otherName));
            // Nightly_2* matches only the timestamped files of this name; exactly one is left, the
            // new backup.
            Assert.Single(Directory.GetFiles(this.folder, "Nightly_2*.zip"));
        }

        [Fact]
        public void CreateBackupShowsTheReasonWhenTheToolCannotBeStarted()
        {
            // Beside the test host, the entry assembly here, there is no database service tool.
            var page = this.OpenTestedPage();
            this.Run(page.SaveSettingsCommand);

            this.Run(page.CreateBackupCommand);

            // The busy dialog showed the backup text and was closed again despite the failure.
            Assert.Equal(Labels.RGAMBackupTool_ExecutingBackupJob, this.dialogs.BusyTexts.Last());
            Assert.False(this.dialogs.BusyShown);
            Assert.StartsWith("Reason: The backup failed: ", this.dialogs.Errors.Single());
        }

        [Fact]
        public void BrowsedFolderBecomesTheStorageFolder()
        {
            var page = this.OpenTestedPage();
            // A path in Unix form shows that the chosen folder is taken over exactly as selected.
            this.dialogs.PathToSelect = "/var/backups";

            page.BrowseCommand.Execute(null);

            Assert.Equal("/var/backups", page.TaskDetails.PathLocation);
        }
    }
}
