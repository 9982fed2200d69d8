using System.Collections.Generic;
using RGAMBackupTool.ObjectModel;
using RGAMBackupTool.Utility.TaskScheduler;

namespace RGAMBackupTool.Tests
{
    /// <summary>
    /// The Windows Task Scheduler as the backup page sees it: what it was asked to create or disable
    /// is kept; it holds no task of its own.
    /// </summary>
    public class TaskSchedulerDouble : ITaskSchedulerWrapper
    {
        public readonly List<string> Calls = new List<string>();

        public void GetTaskInformationByTaskName(ref BackupTaskInformation backupTaskInformation)
        {
        }

        public bool CreateOrUpdateTask(BackupTaskInformation taskInfo)
        {
            this.Calls.Add("create " + taskInfo.BackupScheduledTaskName);
            return false;
        }

        public bool DisableScheduledTaskIfExists(BackupTaskInformation taskInfo)
        {
            this.Calls.Add("disable " + taskInfo.BackupScheduledTaskName);
            return false;
        }
    }
}
