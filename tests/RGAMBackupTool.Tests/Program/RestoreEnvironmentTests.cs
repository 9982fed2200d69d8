/*
 * Drives the Restore page's view model and runs the database service tool on the arguments that
 * page builds, against the data file of the SqlServer test helper. Each test gets a fresh
 * container and temporary folder, and backups are made by zipping that data file under the entry
 * name the backup tool gives it. The restore helper calls the page's private
 * RetrieveRestoreArguments by reflection, so the tool gets what the restore command would pass
 * while the confirmation and busy dialogs are left out.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows;
using Microsoft.Practices.Composite.Regions;
using Qiagen.ApplicationFramework.Presentation.Regions;
using RGAMBackupTool.Dialogs.Restore;
using RGAMBackupTool.Events;
using RGAMBackupTool.Resources;
using RGAMBackupTool.Services;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.Program
{
    /// <summary>
    /// The jobs of the Restore page, from its view model as the environment selector creates it.
    /// </summary>
    public class RestoreEnvironmentTests : IDisposable
    {
        private readonly IUnityContainer container = ProgramContainer.Create();
        private readonly DialogDoubles dialogs;
        /// <summary>
        /// The GUID keeps runs apart; the name holds a space.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "restore " + Guid.NewGuid().ToString("N"));

        public RestoreEnvironmentTests()
        {
            // Taken from the container, so the page's dialogs report to this instance.
            this.dialogs = this.container.Resolve<DialogDoubles>();
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // Recursive, so the zips made by MakeBackup go with the folder.
            Directory.Delete(this.folder, true);
        }

        private RestoreEnvironmentViewModel OpenPage()
        {
            var page = (RestoreEnvironmentViewModel)this.container.Resolve<IRestoreEnvironmentViewModel>();
            page.Prepare(this.container.Resolve<IRegionManager>(), StandardRegionNames.EnvironmentRegion);
            page.Activate();
            return page;
        }

        /// <summary>A page with the built-in instance, its administrator and the given backup file.</summary>
        private RestoreEnvironmentViewModel OpenFilledPage(string adminPassword, string backupFile)
        {
            var page = this.OpenPage();
            page.TaskDetails.RestoreSource = Labels.Backup_RGAMInstanceTxt;
            page.TaskDetails.AdminUserName = SqlServer.MembershipAdmin;
            page.TaskDetails.AdminPassword = adminPassword;
            page.TaskDetails.PathLocation = backupFile;
            return page;
        }

        /// <summary>Runs the database service tool with the arguments the page builds for its restore.</summary>
        private DBServiceToolExecutionCompletedArgs Restore(RestoreEnvironmentViewModel page)
        {
            // GetMethod returns null if the private method is renamed, and Invoke then fails with
            // a NullReferenceException, so a rename breaks this helper only at run time.
            var arguments = (string)typeof(RestoreEnvironmentViewModel).GetMethod("RetrieveRestoreArguments", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
            // The mode is set on the payload here; in the backup tests it is left at its default.
            return Completion.RunTool(this.container, new DBServiceToolExecutionPayload { ToolMode = DatabaseToolServiceMode.Restore, Arguments = arguments });
        }

        /// <summary>A backup of the SQL Server stand-in's database, as the database service tool makes it.</summary>
        private string MakeBackup()
        {
            // The restore job must report this name back as its backup file.
            var zipFile = Path.Combine(this.folder, "Nightly_20261201_220000000.zip");
            using (var zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                // Same entry name as in the tool's own backups, which the backup tests check.
                zip.CreateEntryFromFile(SqlServer.DataFile, "RGAMDatabase.xml");
            }

            return zipFile;
        }

        [Fact]
        public void RestoreDetailsAreValidated()
        {
            var page = this.OpenPage();
            var validator = this.container.Resolve<RGAMBackupTool.Services.Helper.IRestoreInputValidator>();
            Func<string[]> messages = () => validator.Validate(page.TaskDetails).Select(r => r.Message).ToArray();

            // A custom database needs its own instance; the administrator is asked for as well.
            page.TaskDetails.RestoreSource = Labels.Backup_CustomDatabaseTxt;
            Assert.Contains("Enter the database server instance.", messages());
            Assert.Contains("Enter the RGAM administrator.", messages());

            // Details that no page has filled yet: no source, then no instance and no user name.
            var details = new RGAMBackupTool.ObjectModel.RestoreTaskInformation();
            Assert.Contains("Select the database to restore.", validator.Validate(details).Select(r => r.Message));
            details.RestoreSource = Labels.Backup_CustomDatabaseTxt;
            Assert.Contains("Enter the user name.", validator.Validate(details).Select(r => r.Message));

            page.TaskDetails.DBInstanceName = SqlServer.Instance;
            page.TaskDetails.DBUserName = SqlServer.AdminUser;
            page.TaskDetails.DBPassword = SqlServer.AdminPassword;
            page.TaskDetails.AdminUserName = SqlServer.MembershipAdmin;
            page.TaskDetails.AdminPassword = SqlServer.MembershipAdminPassword;
            // Everything but the path is filled and marked as checked, so each assignment below
            // meets one path rule.
            page.TaskDetails.IsConnectionCheckSuccessful = true;
            page.TaskDetails.PathLocation = "backup.zip";
            Assert.Contains("The backup file path is not a valid path.", messages());
            page.TaskDetails.PathLocation = @"C:\backups\backup.txt";
            Assert.Contains("Select a backup file (.zip).", messages());
            page.TaskDetails.PathLocation = @"C:\no such folder\backup.zip";
            Assert.Contains("The backup file does not exist.", messages());
            // The trailing space is reported even on a network path.
            page.TaskDetails.PathLocation = @"\\server\backups\backup.zip ";
            Assert.Contains("The backup file path must not begin or end with spaces.", messages());
        }

        [Fact]
        public void BrowsedBackupFileBecomesThePath()
        {
            var page = this.OpenPage();
            this.dialogs.PathToSelect = "/var/backups/Nightly.zip";

            page.BrowseCommand.Execute(null);

            Assert.Equal("/var/backups/Nightly.zip", page.TaskDetails.PathLocation);
        }

        [Fact]
        public void ConnectionCheckAcceptsTheAdministratorAndRefusesAWrongPassword()
        {
            // No backup file is needed to check the connection.
            var page = this.OpenFilledPage(SqlServer.MembershipAdminPassword, null);
            Completion.Run(this.container, page.TestConnectionCommand);
            Assert.Equal(new[] { "The connection to the database server succeeded." }, this.dialogs.Informations);
            Assert.True(page.TaskDetails.IsConnectionCheckSuccessful);

            page.TaskDetails.AdminPassword = "wrong";
            Completion.Run(this.container, page.TestConnectionCommand);

            // The administrator's wrong password is reported with the user and the instance.
            Assert.Equal("The connection to the database server failed: The password of the user 'admin' on the database server instance 'localhost' is wrong.", this.dialogs.Errors.Single());
            Assert.False(page.TaskDetails.IsConnectionCheckSuccessful);
        }

        [Fact]
        public void RestorePutsTheBackedUpDatabaseBackAndIsRefusedWithoutTheRightAdministrator()
        {
            var zipFile = this.MakeBackup();
            var history = this.container.Resolve<IBackupHistoryService>();

            // The added login is missing from the backup made before it, so whether it survives
            // shows whether a restore replaced the data.
            SqlServer.WithData(
                data => data.Root.Add(new System.Xml.Linq.XElement("Login", new System.Xml.Linq.XAttribute("Name", "added"), new System.Xml.Linq.XAttribute("Password", "x"))),
                () =>
                {
                    // A wrong administrator password fails the job, which the history logs as
                    // failed, and leaves the data file untouched.
                    var refused = this.Restore(this.OpenFilledPage("wrong", zipFile));
                    Assert.False(refused.Success);
                    var failedJob = history.ReadBackupHistoryFromXml().BackupJobs.Last();
                    Assert.Equal(ToolJobStatus.RunFailed, failedJob.ToolJobStatus);
                    Assert.Equal("The password of the user 'admin' on the database server instance 'localhost' is wrong.", failedJob.Status);
                    Assert.Contains("added", File.ReadAllText(SqlServer.DataFile));

                    // A missing zip fails as well, with the history naming the file.
                    var missing = this.Restore(this.OpenFilledPage(SqlServer.MembershipAdminPassword, Path.Combine(this.folder, "missing.zip")));
                    Assert.False(missing.Success);
                    Assert.StartsWith("The file '", history.ReadBackupHistoryFromXml().BackupJobs.Last().Status);

                    // The right password and an existing zip restore the backup and remove the
                    // added login.
                    var restored = this.Restore(this.OpenFilledPage(SqlServer.MembershipAdminPassword, zipFile));
                    Assert.True(restored.Success);
                    var job = history.ReadBackupHistoryFromXml().BackupJobs.Last();
                    Assert.Equal(DatabaseToolServiceMode.Restore, job.ToolMode);
                    Assert.Equal(ToolJobStatus.RunSuccessful, job.ToolJobStatus);
                    Assert.Equal("Nightly_20261201_220000000.zip", job.BackupFileName);
                    Assert.DoesNotContain("added", File.ReadAllText(SqlServer.DataFile));
                });
        }

        [Fact]
        public void RestoreStartsOnlyAfterTheConfirmationAndShowsWhyTheToolFailed()
        {
            // Beside the test host, the entry assembly here, there is no database service tool.
            var page = this.OpenFilledPage(SqlServer.MembershipAdminPassword, this.MakeBackup());
            // Cancelling the confirmation stops the restore before any busy dialog is shown.
            this.dialogs.ConfirmationAnswer = MessageBoxResult.Cancel;
            page.RestoreBackupCommand.Execute(null);
            Assert.Equal("Restoring replaces the current database. Continue?", this.dialogs.Confirmations.Single());
            Assert.Empty(this.dialogs.BusyTexts);

            this.dialogs.ConfirmationAnswer = MessageBoxResult.OK;
            // With OK the restore runs through the Completion helper; the tool cannot start here,
            // so its reason is shown after the page's prefix.
            Completion.Run(this.container, page.RestoreBackupCommand);

            // The busy dialog showed the restore text exactly once.
            Assert.Equal(Labels.RGAMBackupTool_ExecutingRestoreJob, this.dialogs.BusyTexts.Single());
            Assert.StartsWith("Reason: The restore failed: ", this.dialogs.Errors.Single());
        }
    }
}
