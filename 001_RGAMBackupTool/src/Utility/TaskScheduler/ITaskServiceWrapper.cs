using Microsoft.Win32.TaskScheduler;
using System;
using RGAMBackupTool.ObjectModel;

namespace RGAMBackupTool.Utility.TaskScheduler
{
    /// <summary>
    /// Defines the Contract of the Task Service Wrapper interface.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface ITaskServiceWrapper
    {
        /// <summary>
        /// Saves the backup task information using the Task Scheduler Service.
        /// </summary>
        /// <param name="taskInfo">Backup Task Information object</param>
        /// <param name="taskService">Represents a connection to Windows Task Scheduler</param>
        /// <param name="definition">Definition of the task to register</param>
        /// <returns>True if the task was successfully saved.</returns>
        /// <exception cref="System.ArgumentNullException">Throws if either taskInformation, or taskService, or definition parameters are null</exception>
        /// <exception cref="TaskSchedulerConnectionFailedException">Throws if the connection has been lost to Windows Task Scheduler</exception>
        /// <exception cref="System.UnauthorizedAccessException">Thrown when the application has no privilege on the file system</exception>
        bool RegisterTaskDefinition(BackupTaskInformation taskInfo, TaskService taskService, TaskDefinition definition);

        ///<summary>
        /// Finds a given task using the name provided.
        /// </summary>
        /// <param name="backupTaskInformation">Backup Task Information object</param>
        /// <param name="taskService">Represents a connection to Windows Task Scheduler</param>
        ///<exception cref="System.ArgumentNullException">Thrown when arguments provided are null.</exception>
        ///<returns>If the task exists, it returns the task, if not then it returns null.</returns>
        Task FindTask(BackupTaskInformation backupTaskInformation, TaskService taskService);
    }
}
