/*
 * Tests the configuration, history and encryption services, the path resolver and the network path
 * check on the program's real data folders under common application data. The file tests delete
 * their file before and after, so each starts from a missing file and leaves none behind, even if
 * an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.ToolUtility
{
    /// <summary>
    /// The configuration, history and encryption services on the program's own data paths.
    /// </summary>
    public class DataFileServicesTests
    {
        /// <summary>
        /// A new container per test instance, so the services resolved below hold no state from
        /// other tests.
        /// </summary>
        private readonly IUnityContainer container = ProgramContainer.Create();

        [Fact]
        public void ConfigurationRoundTripsThroughTheConfigurationFile()
        {
            var paths = this.container.Resolve<IPathResolver>();
            var service = this.container.Resolve<IBackupConfigurationService>();
            try
            {
                // Deleting first makes the next read face a missing file, for which the service
                // returns null instead of throwing.
                ProgramContainer.Delete(paths.BackupConfigurationFolderPath, paths.BackupConfigurationFileName);
                Assert.Null(service.ReadBackupConfigurationFromXml());

                // Only some properties are set. The read below checks that the path and the
                // maximum file count survive the round trip.
                service.WriteBackupConfigurationToXml(new BackupTask { DBInstanceName = "localhost", PathLocation = "/backups", BackupName = "Nightly", MaxBackupFile = 2 });

                // Writing creates the file under the folder and file name that the path resolver
                // gives.
                Assert.True(File.Exists(Path.Combine(paths.BackupConfigurationFolderPath, paths.BackupConfigurationFileName)));
                var read = service.ReadBackupConfigurationFromXml();
                Assert.Equal("/backups", read.PathLocation);
                Assert.Equal(2, read.MaxBackupFile);
            }
            finally
            {
                // Placed in finally, so the file is removed even when an assertion above fails.
                ProgramContainer.Delete(paths.BackupConfigurationFolderPath, paths.BackupConfigurationFileName);
            }
        }

        [Fact]
        public void HistoryRoundTripsAndStartsEmpty()
        {
            var paths = this.container.Resolve<IPathResolver>();
            var service = this.container.Resolve<IBackupHistoryService>();
            try
            {
                ProgramContainer.Delete(paths.BackupHistoryFolderPath, paths.BackupHistoryFileName);
                // A missing history file reads as a history whose job list is empty, not as null.
                Assert.Empty(service.ReadBackupHistoryFromXml().BackupJobs);

                var history = new BackupHistory();
                // A restore job with a failed status and an exact start time checks that both
                // enums and the time are written and read back.
                history.BackupJobs.Add(new BackupJob { JobName = "Nightly", ToolMode = DatabaseToolServiceMode.Restore, ToolJobStatus = ToolJobStatus.RunFailed, StartTime = new DateTime(2026, 12, 1, 22, 0, 0) });
                service.WriteBackupHistoryToXml(history);

                // Assert.Single fails on zero or on more than one job, so writing must replace the
                // file, not append to it.
                var job = Assert.Single(service.ReadBackupHistoryFromXml().BackupJobs);
                Assert.Equal(DatabaseToolServiceMode.Restore, job.ToolMode);
                Assert.Equal(ToolJobStatus.RunFailed, job.ToolJobStatus);
                // DateTime equality compares ticks, so the time must come back to the tick.
                Assert.Equal(new DateTime(2026, 12, 1, 22, 0, 0), job.StartTime);
            }
            finally
            {
                ProgramContainer.Delete(paths.BackupHistoryFolderPath, paths.BackupHistoryFileName);
            }
        }

        [Fact]
        public void EncryptedTextDecryptsToThePlainText()
        {
            // The transient registration means the second Resolve below builds another instance,
            // so decrypting cannot rely on state kept by the instance that encrypted.
            var service = this.container.Resolve<IEncryptionHelperService>();

            var cipher = service.EncryptData("s3cret pa55");

            Assert.NotEqual("s3cret pa55", cipher);
            Assert.Equal("s3cret pa55", this.container.Resolve<IEncryptionHelperService>().DecryptData(cipher));
        }

        [Fact]
        public void DataFoldersLieUnderTheCommonApplicationData()
        {
            var paths = this.container.Resolve<IPathResolver>();
            // The history folder's parent is taken as the program's data folder, and the other
            // folders are compared against it.
            var dataFolder = Path.GetDirectoryName(paths.BackupHistoryFolderPath);

            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), dataFolder);
            Assert.Equal(dataFolder, Path.GetDirectoryName(paths.BackupConfigurationFolderPath));
            Assert.Equal(dataFolder, Path.GetDirectoryName(paths.NotificationFolderPath));
            // The three folders share one parent but must be different paths: Distinct over them
            // leaves all three.
            Assert.Equal(3, new[] { paths.BackupHistoryFolderPath, paths.BackupConfigurationFolderPath, paths.NotificationFolderPath }.Distinct().Count());
        }

        [Fact]
        public void OnlyDoubleBackslashPathsAreNetworkPaths()
        {
            // Only a leading double backslash marks a network path. Drive-letter and slash-rooted
            // paths both count as local.
            Assert.True(NetworkConnectionHelper.IsNetworkPath(@"\\server\share\backups"));
            Assert.False(NetworkConnectionHelper.IsNetworkPath(@"C:\backups"));
            Assert.False(NetworkConnectionHelper.IsNetworkPath("/var/backups"));
        }
    }
}
