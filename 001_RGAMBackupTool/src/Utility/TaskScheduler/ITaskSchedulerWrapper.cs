using System;
using System.Net.NetworkInformation;
using System.Security.Permissions;
using RGAMBackupTool.ObjectModel;
using Microsoft.Win32.TaskScheduler;

namespace RGAMBackupTool.Utility.TaskScheduler
{
    /// <summary>
    /// Defines the Contract of the Task Scheduler Wrapper interface.
    /// </summary>
    public interface ITaskSchedulerWrapper
    {
        ///<summary>
        /// Retrieves the backup task information using the Task Scheduler Service.
        /// </summary>
        /// <param name="backupTaskInformation">Backup Task Information object</param>
        ///<exception cref="System.ObjectDisposedException">Thrown when the TaskService object has been disposed.</exception>
        /// <exception cref="System.FieldAccessException">Thrown when the TaskService is not accessible due to missing permissions.</exception>
        /// <exception cref="TaskSchedulerConnectionFailedException">Throws if the connection has been lost to Windows Task Scheduler</exception>
        /// <exception cref="System.ArgumentNullException">Throws when input parameter taskInformation is null value.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045", Justification = "AP: Method implementation is required in this case in implemented way.")]
        void GetTaskInformationByTaskName(ref BackupTaskInformation backupTaskInformation);

        ///<summary>
        /// Saves the backup task information using the Task Scheduler Service.
        /// </summary>
        /// <param name="taskInfo">Backup Task Information object</param>
        /// <returns>True, if the task was correctly saved, false in other cases.</returns>
        ///<exception cref="TaskSchedulerConnectionFailedException">Throws if the connection has been lost to Windows Task Scheduler</exception>
        bool CreateOrUpdateTask(BackupTaskInformation taskInfo);

        /// <summary>
        /// Disables the scheduled backup task using the Task Scheduler Service, if it exists.
        /// </summary>
        /// <param name="taskInfo">Backup Task Information object</param>
        /// <returns>True, if the task was correctly disabled, false in other cases.</returns>
        /// <exception cref="TaskSchedulerConnectionFailedException">Throws if the connection has been lost to Windows Task Scheduler</exception>
        bool DisableScheduledTaskIfExists(BackupTaskInformation taskInfo);
    }
}
