namespace RGAMBackupTool.Utility.TaskScheduler
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Win32.TaskScheduler;
    using RGAMBackupTool.ObjectModel;

    /// <summary>
    /// Implementation to abstract out TaskService class. This is intended to help unit testing
    /// </summary>
    [CLSCompliant(false)]
    public class TaskServiceWrapper : ITaskServiceWrapper
    {
        /// <summary>
        /// Initializes a new instance of the TaskServiceWrapper class.
        /// </summary>
        public TaskServiceWrapper()
        {
        }

        /// <summary>
        /// Register the Task definision
        /// </summary>
        /// <param name="taskInfo">Backup information details</param>
        /// <param name="taskService">Task Service Details</param>
        /// <param name="definition">Task Definition</param>
        /// <returns>True if the task could not be registered with the highest run level</returns>
        public bool RegisterTaskDefinition(BackupTaskInformation taskInfo, TaskService taskService, TaskDefinition definition)
        {
            // Stays false when any argument is null, so a false result alone does not show that a
            // task was registered.
            bool runAsHighestLevelNotSupported = false;
            if (null != taskInfo && null != taskService && null != definition)
            {
                try
                {
                    // This is a Windows 7 and above feature.
                    if (!App.IsWindowsXPOr2003())
                    {
                        // The run level is set only on systems newer than XP/2003, since older
                        // systems do not support it.
                        definition.Principal.RunLevel = TaskRunLevel.Highest;
                    }

                    // Registering under the same name in the root folder replaces any task already
                    // there with that name.
                    taskService.RootFolder.RegisterTaskDefinition(taskInfo.BackupScheduledTaskName, definition);
                    runAsHighestLevelNotSupported = false;
                }
                catch (UnauthorizedAccessException)
                {
                    if (!App.IsWindowsXPOr2003())
                    {
                        // Falls back to the least-privileged level and registers again; if this
                        // second attempt also throws, the exception reaches the caller.
                        definition.Principal.RunLevel = TaskRunLevel.LUA;
                    }

                    taskService.RootFolder.RegisterTaskDefinition(taskInfo.BackupScheduledTaskName, definition);
                    // True tells the caller the task is registered, but without highest
                    // privileges.
                    runAsHighestLevelNotSupported = true;
                }
            }

            return runAsHighestLevelNotSupported;
        }

        /// <summary>
        /// Find task running on system
        /// </summary>
        /// <param name="backupTaskInformation">Backup Information detail</param>
        /// <param name="taskService">Task Service</param>
        /// <returns>Created Task as per information</returns>
        public Task FindTask(BackupTaskInformation backupTaskInformation, TaskService taskService)
        {
            Task currentBackupTask = null;

            if (null != backupTaskInformation && null != taskService)
            {
                // The second argument makes the search include subfolders, even though
                // registration always writes to the root folder.
                currentBackupTask = taskService.FindTask(backupTaskInformation.BackupScheduledTaskName, true);
            }

            return currentBackupTask;
        }
    }
}
