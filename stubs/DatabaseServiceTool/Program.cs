// Stand-in for the database service tool, the separate program that the Backup and Restore pages
// and the scheduled task start (IPathResolver.DBServiceToolFilePath). It takes the arguments they
// build:
//   backup:  "<configuration file>"            (the scheduled task puts /noui in front)
//   restore: /mode restore /log <job> /dbname <instance> /dbuser <user> /dbpwd <encrypted>
//            /adminuser <user> /adminpwd <encrypted> /restorepath <zip file> /silent
// The database it backs up and restores is the data file of the SQL Server stand-in; the setting
// SqlServerDataFile of its .config names it. Each run appends a job to the backup history and ends
// with ExitCode.Success or ExitCode.Error.
namespace RGAMBackupTool.DatabaseServiceTool
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using Microsoft.Practices.Composite.Events;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Services;
    using Qiagen.ApplicationFramework.Internationalization;
    using RGAMBackupTool.ToolUtility.DataTypes;
    using RGAMBackupTool.ToolUtility.ObjectModel;
    using RGAMBackupTool.ToolUtility.Resources;
    using RGAMBackupTool.ToolUtility.Services.Helper;
    using Unity;
    using Unity.Lifetime;

    public static class Program
    {
        private static readonly string[] RestoreSwitches = { "/mode", "/log", "/dbname", "/dbuser", "/dbpwd", "/adminuser", "/adminpwd", "/restorepath", "/silent" };

        /// <summary>The date and time in the name of each backup file, after the backup name and an underscore.</summary>
        private const string BackupTimeFormat = "yyyyMMdd_HHmmssfff";

        private static IUnityContainer container;

        public static int Main(string[] args)
        {
            container = new UnityContainer();
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IQiagenLoggerFacade, QiagenLoggerFacade>(new ContainerControlledLifetimeManager());
            container.RegisterType<IXmlSignatureService, XmlSignatureService>();
            container.RegisterType<IXmlHelperService, XmlHelperService>();
            container.RegisterType<ILogHelperService, LogHelperService>();
            container.RegisterType<IPathResolver, PathResolver>();
            container.RegisterType<IBackupHistoryService, BackupHistoryService>();
            container.RegisterType<ISqlConnectionService, SqlConnectionService>();
            container.RegisterType<IEncryptionHelperService, EncryptionHelperService>();

            var switches = ReadSwitches(args);
            string mode;
            bool restore = switches.TryGetValue("/mode", out mode) && mode.Equals(Convert.ToString(DatabaseToolServiceMode.Restore), StringComparison.OrdinalIgnoreCase);
            return (int)(restore ? Restore(switches) : Backup(string.Join(" ", args.Where(a => a != "/noui"))));
        }

        /// <summary>Zips the database into the storage folder of the configuration and keeps at most the limit of files.</summary>
        private static ExitCode Backup(string configurationFile)
        {
            var job = new BackupJob { ToolMode = DatabaseToolServiceMode.Backup, StartTime = DateTime.Now };
            try
            {
                var task = container.Resolve<IXmlHelperService>().DeserializeFromXmlFile<JobConfigurationDetails>(configurationFile, false, false).BackupTask;
                job.JobName = task.TaskId;
                job.DatabaseServer = task.DBInstanceName;
                job.BackupLocationPath = task.PathLocation;
                Log(new QiagenMessage(LogMessages.MessageKeys.Backup_StartedForTaskId, task.TaskId));

                container.Resolve<ISqlConnectionService>().CheckDatabaseConnection(task.DBInstanceName, null, task.DBUserName, Decrypt(task.DBPassword), DatabaseToolServiceMode.Backup);

                using (ConnectShare(task))
                {
                    job.BackupFileName = task.BackupName + "_" + job.StartTime.ToString(BackupTimeFormat, CultureInfo.InvariantCulture) + ".zip";
                    var zipFile = Path.Combine(task.PathLocation, job.BackupFileName);
                    using (var zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                    {
                        zip.CreateEntryFromFile(DatabaseFile, Path.GetFileName(DatabaseFile));
                    }

                    Log(new QiagenMessage(LogMessages.MessageKeys.ZipHelper_ZipFileSaved, zipFile));
                    DeleteOldestBackups(task);
                    job.Status = new QiagenMessage(LogMessages.MessageKeys.ZipHelper_ZipFileSaved, zipFile).Text;
                }

                job.ToolJobStatus = ToolJobStatus.RunSuccessful;
            }
            catch (Exception ex)
            {
                job.ToolJobStatus = ToolJobStatus.RunFailed;
                job.Status = ex.Message;
            }

            return AppendToHistory(job);
        }

        /// <summary>Puts the database held in the zip file back, once the administrator may restore.</summary>
        private static ExitCode Restore(Dictionary<string, string> switches)
        {
            var job = new BackupJob { ToolMode = DatabaseToolServiceMode.Restore, StartTime = DateTime.Now };
            try
            {
                job.JobName = switches["/log"];
                job.DatabaseServer = switches["/dbname"];
                var zipFile = switches["/restorepath"];
                job.BackupLocationPath = Path.GetDirectoryName(zipFile);
                job.BackupFileName = Path.GetFileName(zipFile);
                Log(new QiagenMessage(LogMessages.MessageKeys.Restore_StartedForTaskId, job.JobName));

                if (!File.Exists(zipFile))
                {
                    throw new FileNotFoundException(new QiagenMessage(LogMessages.MessageKeys.XmlHelper_CouldNotFindFile, zipFile).Text, zipFile);
                }

                container.Resolve<ISqlConnectionService>().CheckIfUserIsAllowedToRestore(
                    job.DatabaseServer, switches["/dbuser"], Decrypt(switches["/dbpwd"]), switches["/adminuser"], Decrypt(switches["/adminpwd"]));

                using (var zip = ZipFile.OpenRead(zipFile))
                {
                    zip.GetEntry(Path.GetFileName(DatabaseFile)).ExtractToFile(DatabaseFile, true);
                }

                job.ToolJobStatus = ToolJobStatus.RunSuccessful;
                job.Status = new QiagenMessage(LogMessages.MessageKeys.Notification_RestoreJobStatusSuccessful, job.DatabaseServer).Text;
            }
            catch (Exception ex)
            {
                job.ToolJobStatus = ToolJobStatus.RunFailed;
                job.Status = ex.Message;
            }

            return AppendToHistory(job);
        }

        /// <summary>The restore switches and their values; a value may hold spaces and runs to the next switch.</summary>
        private static Dictionary<string, string> ReadSwitches(string[] args)
        {
            var switches = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string current = null;
            foreach (var token in string.Join(" ", args).Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (RestoreSwitches.Contains(token, StringComparer.OrdinalIgnoreCase))
                {
                    current = token;
                    switches[current] = string.Empty;
                }
                else if (current != null)
                {
                    switches[current] = switches[current].Length == 0 ? token : switches[current] + " " + token;
                }
            }

            return switches;
        }

        /// <summary>The oldest backups of the same name beyond the file limit are deleted.</summary>
        private static void DeleteOldestBackups(BackupTask task)
        {
            if (!task.MaxBackupFile.HasValue || task.MaxBackupFile.Value <= 0)
            {
                return;
            }

            // Only the files this tool wrote for the backup name, "<name>_<date and time>.zip", newest first.
            var backups = Directory.GetFiles(task.PathLocation, task.BackupName + "_*.zip")
                .Select(f => new { File = f, Time = BackupTime(task.BackupName, f) })
                .Where(b => b.Time.HasValue)
                .OrderByDescending(b => b.Time.Value)
                .Select(b => b.File);
            foreach (var oldBackup in backups.Skip(task.MaxBackupFile.Value).ToList())
            {
                File.Delete(oldBackup);
                Log(new QiagenMessage(LogMessages.MessageKeys.ZipHelper_DeleteOldZipFile, oldBackup));
            }
        }

        /// <summary>The date and time in the name of a backup file written for the backup name, or null for any other file.</summary>
        private static DateTime? BackupTime(string backupName, string file)
        {
            DateTime time;
            var stamp = Path.GetFileNameWithoutExtension(file).Substring(backupName.Length + 1);
            return DateTime.TryParseExact(stamp, BackupTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        private static IDisposable ConnectShare(BackupTask task)
        {
            if (!NetworkConnectionHelper.IsNetworkPath(task.PathLocation))
            {
                return null;
            }

            var credential = new NetworkCredential(task.BackupLocationUser, Decrypt(task.BackupLocationPassword), task.BackupLocationDomain);
            return new NetworkConnectionHelper(task.PathLocation, credential);
        }

        private static ExitCode AppendToHistory(BackupJob job)
        {
            Log(job.Status);
            var historyService = container.Resolve<IBackupHistoryService>();
            var history = historyService.ReadBackupHistoryFromXml();
            history.BackupJobs.Add(job);
            historyService.WriteBackupHistoryToXml(history);
            return job.ToolJobStatus == ToolJobStatus.RunSuccessful ? ExitCode.Success : ExitCode.Error;
        }

        private static string Decrypt(string cipherText)
        {
            return string.IsNullOrEmpty(cipherText) ? cipherText : container.Resolve<IEncryptionHelperService>().DecryptData(cipherText);
        }

        private static void Log(string message)
        {
            container.Resolve<ILogHelperService>().LogInfo(typeof(Program).FullName, message);
        }

        private static string DatabaseFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ConfigurationManager.AppSettings["SqlServerDataFile"]);
            }
        }
    }
}
