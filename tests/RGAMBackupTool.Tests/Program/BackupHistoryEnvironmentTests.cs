/*
 * Opens the Backup History page over a history written in the constructor: a backup yesterday, and
 * a backup and a restore today, where only the first backup's zip exists on disk. The page lists
 * the jobs and then checks the backups' files in the background, showing a checking icon on a row
 * until its result arrives, so tests wait until no row shows it before reading icons. One test
 * replaces the dispatcher with one that pauses after each UI update, so a filter can be applied
 * while the last file check is still under way.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Composite.Regions;
using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
using Qiagen.ApplicationFramework.Presentation.Regions;
using RGAMBackupTool.Converter;
using RGAMBackupTool.DataTypes;
using RGAMBackupTool.Dialogs.BackupHistory;
using RGAMBackupTool.ObjectModel;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.Program
{
    /// <summary>
    /// The jobs of the Backup History page, from its view model as the environment selector creates
    /// it, on a history of three jobs on two days.
    /// </summary>
    public class BackupHistoryEnvironmentTests : IDisposable
    {
        private readonly IUnityContainer container = ProgramContainer.Create();
        private readonly DialogDoubles dialogs;
        private readonly IPathResolver paths;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "history " + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// 09:00 today: the restore an hour later still falls today, and yesterday's backup falls
        /// on the previous day.
        /// </summary>
        private readonly DateTime today = DateTime.Today.AddHours(9);

        public BackupHistoryEnvironmentTests()
        {
            this.dialogs = this.container.Resolve<DialogDoubles>();
            this.paths = this.container.Resolve<IPathResolver>();
            Directory.CreateDirectory(this.folder);
            // Only Nightly_1.zip is created; Nightly_2.zip is named in the history but missing.
            File.WriteAllText(Path.Combine(this.folder, "Nightly_1.zip"), "zip");

            var history = new BackupHistory();
            history.BackupJobs.Add(this.Job(DatabaseToolServiceMode.Backup, "Nightly_1.zip", this.today.AddDays(-1)));
            history.BackupJobs.Add(this.Job(DatabaseToolServiceMode.Restore, "Nightly_1.zip", this.today.AddHours(1)));
            history.BackupJobs.Add(this.Job(DatabaseToolServiceMode.Backup, "Nightly_2.zip", this.today));
            this.container.Resolve<IBackupHistoryService>().WriteBackupHistoryToXml(history);
        }

        public void Dispose()
        {
            // Removes the history file the constructor wrote; the folder goes with its zip.
            ProgramContainer.Delete(this.paths.BackupHistoryFolderPath, this.paths.BackupHistoryFileName);
            Directory.Delete(this.folder, true);
        }

        private BackupJob Job(DatabaseToolServiceMode mode, string file, DateTime start)
        {
            return new BackupJob
            {
                JobName = mode + " " + file,
                ToolMode = mode,
                BackupLocationPath = this.folder,
                BackupFileName = file,
                DatabaseServer = "localhost",
                StartTime = start,
                ToolJobStatus = ToolJobStatus.RunSuccessful,
                Status = "done"
            };
        }

        private BackupHistoryEnvironmentViewModel OpenPage()
        {
            var page = (BackupHistoryEnvironmentViewModel)this.container.Resolve<IBackupHistoryEnvironmentViewModel>();
            page.Prepare(this.container.Resolve<IRegionManager>(), StandardRegionNames.EnvironmentRegion);
            page.Activate();
            return page;
        }

        private static void WaitForFileCheck(BackupHistoryEnvironmentViewModel page)
        {
            // Thirty seconds bounds the wait; if a row is still checking then, the test fails here
            // rather than reading icons too early.
            Assert.True(SpinWait.SpinUntil(() => page.BackupHistoryDetails.All(d => d.JobIcon != StatusIcon.CheckingIfFileExist), TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void JobsOfTheLastMonthAreListedNewestFirstWithTheStateOfTheirFiles()
        {
            var page = this.OpenPage();
            WaitForFileCheck(page);

            var rows = page.BackupHistoryDetails.ToList();
            // Newest first: today's restore at 10:00, today's backup at 09:00, then yesterday's
            // backup.
            Assert.Equal(new[] { "Restore Nightly_1.zip", "Backup Nightly_2.zip", "Backup Nightly_1.zip" }, rows.Select(r => r.JobName));
            // The restore keeps its own icon and status text; the backups show whether their zips
            // were found.
            Assert.Equal(new[] { StatusIcon.RestoreJobSuccess, StatusIcon.BackupJobSuccessFileNotExist, StatusIcon.BackupJobSuccessFileExist }, rows.Select(r => r.JobIcon).ToArray());
            Assert.Equal(new[] { "done", "Backup successful, but the backup file no longer exists.", "Backup successful, the backup file exists." }, rows.Select(r => r.Status));
            // The file path joins the job's folder and file name.
            Assert.Equal(Path.Combine(this.folder, "Nightly_2.zip"), rows[1].BackupFilePath);
        }

        [Fact]
        public void FilterKeepsTheDaysBetweenStartAndEnd()
        {
            var page = this.OpenPage();
            WaitForFileCheck(page);

            // Start and end on the same day keep that whole day, so only yesterday's backup is
            // left.
            page.StartDate = this.today.AddDays(-1);
            page.EndDate = this.today.AddDays(-1);
            Assert.True(page.ApplyFilterCommand.CanExecute(null));
            page.ApplyFilterCommand.Execute(null);
            // Applying the filter starts another file check for the remaining row.
            WaitForFileCheck(page);

            var row = Assert.Single(page.BackupHistoryDetails);
            Assert.Equal("Backup Nightly_1.zip", row.JobName);
            Assert.Equal(StatusIcon.BackupJobSuccessFileExist, row.JobIcon);
        }

        /// <summary>The UI thread's dispatcher, holding the file check after each change it makes until the test lets it go on.</summary>
        private sealed class HoldingDispatcher : IDispatcher
        {
            /// <summary>
            /// Released once per UI action held; the thread that invoked it then blocks on Go until
            /// the test releases it.
            /// </summary>
            public readonly SemaphoreSlim Held = new SemaphoreSlim(0);
            public readonly SemaphoreSlim Go = new SemaphoreSlim(0);
            /// <summary>
            /// Volatile because the test thread clears it while the checking thread reads it.
            /// </summary>
            public volatile bool Holding = true;

            public void Invoke(Action action)
            {
                // The action runs first, so the test sees the row change before the checking
                // thread pauses.
                action();
                if (this.Holding)
                {
                    this.Held.Release();
                    this.Go.Wait();
                }
            }
        }

        [Fact]
        public void AFilterAppliedDuringTheLastFileCheckIsCheckedToo()
        {
            var dispatcher = new HoldingDispatcher();
            this.container.RegisterInstance<IDispatcher>(dispatcher);
            var page = this.OpenPage();
            // Steps the check one UI update at a time and stops when no row is still checking: the
            // last result is applied and the checking thread sits paused in Invoke.
            while (dispatcher.Held.Wait(TimeSpan.FromSeconds(10)) && page.BackupHistoryDetails.Any(d => d.JobIcon == StatusIcon.CheckingIfFileExist))
            {
                dispatcher.Go.Release();
            }

            page.StartDate = this.today.AddDays(-1);
            page.EndDate = this.today.AddDays(-1);
            // The filter goes in while that thread is paused; the hold is lifted before Go is
            // released so later updates don't block, and the filtered row must still get its file
            // result instead of keeping the checking icon.
            page.ApplyFilterCommand.Execute(null);
            dispatcher.Holding = false;
            dispatcher.Go.Release();
            WaitForFileCheck(page);

            Assert.Equal(StatusIcon.BackupJobSuccessFileExist, Assert.Single(page.BackupHistoryDetails).JobIcon);
        }

        [Fact]
        public void FilterDatesAreCheckedAndAnEmptyPeriodIsReported()
        {
            var page = this.OpenPage();

            // Each missing date adds its own message, and the filter cannot be applied without
            // both.
            page.StartDate = null;
            Assert.Equal(new[] { "Enter the start date." }, page.Messages.Select(m => m.MessageOnly));
            Assert.False(page.ApplyFilterCommand.CanExecute(null));
            page.EndDate = null;
            Assert.Equal(new[] { "Enter the start date.", "Enter the end date." }, page.Messages.Select(m => m.MessageOnly));

            page.StartDate = this.today;
            page.EndDate = this.today.AddDays(-1);
            // With both dates present, only the order rule is left to report.
            Assert.Equal(new[] { "The start date lies after the end date." }, page.Messages.Select(m => m.MessageOnly));
            Assert.False(page.ApplyFilterCommand.CanExecute(null));

            // A valid period that no job lies in empties the list and is reported as information.
            page.StartDate = new DateTime(2000, 1, 1);
            page.EndDate = new DateTime(2000, 1, 31);
            Assert.Empty(page.Messages);
            page.ApplyFilterCommand.Execute(null);

            Assert.Empty(page.BackupHistoryDetails);
            Assert.Equal("No backup or restore job lies in the selected period.", this.dialogs.Informations.Single());
        }

        [Fact]
        public void ConvertersGiveTheIconAndTextOfAStatus()
        {
            var icons = new ToolStatusToIconConverter();
            var tooltips = new ToolStatusToTooltipConverter();
            var invert = new InvertBooleanConverter();

            // The warning icon comes from the framework's assembly, the checking icon from the
            // tool's own.
            Assert.Equal("/Qiagen.ApplicationFramework.Presentation;component/Themes/Shared/Images/Status/Warning.png", icons.Convert(StatusIcon.BackupJobSuccessFileNotExist, typeof(Uri), null, CultureInfo.InvariantCulture).ToString());
            Assert.Equal("/RGAMBackupTool;component/Themes/Shared/Images/EllipsisStatus.png", icons.Convert(StatusIcon.CheckingIfFileExist, typeof(Uri), null, CultureInfo.InvariantCulture).ToString());
            // StatusIcon.None has no icon, and converting it throws.
            Assert.Throws<InvalidOperationException>(() => icons.Convert(StatusIcon.None, typeof(Uri), null, CultureInfo.InvariantCulture));
            Assert.Equal("The backup succeeded, but its file no longer exists.", tooltips.Convert(StatusIcon.BackupJobSuccessFileNotExist, typeof(string), null, CultureInfo.InvariantCulture));
            // A null status gives no tooltip.
            Assert.Null(tooltips.Convert(null, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal(false, invert.Convert(true, typeof(bool), null, CultureInfo.InvariantCulture));
            // Null is inverted to true, as false would be.
            Assert.Equal(true, invert.Convert(null, typeof(bool), null, CultureInfo.InvariantCulture));
        }
    }
}
