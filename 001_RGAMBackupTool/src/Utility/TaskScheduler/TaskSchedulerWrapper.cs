/*
 * Reads and writes one Windows scheduled backup task through the Microsoft.Win32.TaskScheduler
 * library, translating between the flags and times in BackupTaskInformation and the task's
 * trigger, settings, principal and action. Each public method opens its own TaskService, finds the
 * task by its scheduled task name through the injected ITaskServiceWrapper, and hands registration
 * back to that wrapper so tests can replace it. GetTaskInformationByTaskName fills the information
 * object from the task's first trigger, or with a 2:00 AM daily default when no task is found.
 * CreateOrUpdateTask and DisableScheduledTaskIfExists write changes back and return the wrapper's
 * flag telling whether the task had to be registered below the highest run level.
 */
namespace RGAMBackupTool.Utility.TaskScheduler
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Unity;
    using Microsoft.Win32.TaskScheduler;
    using RGAMBackupTool.ObjectModel;
    using RGAMBackupTool.ToolUtility.ObjectModel;

    /// <summary>
    /// Wrapper Class to access Task Scheduler Library.
    /// </summary>
    public class TaskSchedulerWrapper : ITaskSchedulerWrapper
    {
        /// <summary>
        /// Defining the Unity Container object
        /// </summary>
        private readonly IUnityContainer _unitycontainerObj;

        /// <summary>
        /// Task service wrapper object
        /// </summary>
        private readonly ITaskServiceWrapper _taskServiceWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskSchedulerWrapper" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public TaskSchedulerWrapper(IUnityContainer container)
        {
            // The container is kept because CreateOrUpdateTask resolves IPathResolver from it on
            // each call.
            this._unitycontainerObj = container;
            // The task service wrapper is resolved once here and shared by all three public
            // methods for finding and registering tasks.
            this._taskServiceWrapper = container.Resolve<ITaskServiceWrapper>();
        }

        /// <summary>
        /// Method to get the details of task, using taskscheduler library for a particular backup task name
        /// </summary>
        /// <param name="backupTaskInformation">Backup task information object which holds details of backup process like backup type , time , day and enable or disable the status of the specified scheduler</param>
        [SuppressMessage("Microsoft.Design", "CA1045", Justification = "AP: Method implementation is required in this case in implemented way.")]
        public void GetTaskInformationByTaskName(ref BackupTaskInformation backupTaskInformation)
        {
            // A null argument leaves the caller's reference untouched and throws nothing.
            if (backupTaskInformation != null)
            {
                // The TaskService is disposed at the end of this block, so the found Task is read
                // only inside it.
                using (TaskService taskScheduler = new TaskService())
                {
                    // The wrapper searches by BackupScheduledTaskName and passes true to the
                    // library, so subfolders are searched as well as the root.
                    Task taskObj = this._taskServiceWrapper.FindTask(backupTaskInformation, taskScheduler);

                    if (null != taskObj)
                    {
                        backupTaskInformation.IsActivateBackupSchedule = taskObj.Definition.Settings.Enabled;
                        // Only the first trigger is read; the trigger methods below clear the
                        // collection before adding one, so on a task written by this class the
                        // first trigger is the one it set.
                        backupTaskInformation.InitialTime = taskObj.Definition.Triggers[0].StartBoundary;
                        GetTriggerTypeFromTaskScheduled(taskObj, backupTaskInformation);
                    }
                    else 
                    {
                        // ParseExact with only a time part gives today's date at 02:00, so a
                        // missing task shows as a daily backup at 2:00 AM; the weekly, monthly and
                        // day flags are left as they were.
                        backupTaskInformation.InitialTime = DateTime.ParseExact("02:00 AM", "hh:mm tt", CultureInfo.InvariantCulture);
                        backupTaskInformation.IsDailyTask = true;
                    }
                }
            }
        }

        /// <summary>
        /// Create new or update task in task scheduler.
        /// </summary>
        /// <param name="taskInfo">Backup information details</param>
        /// <returns>Task is created or not.</returns>
        public bool CreateOrUpdateTask(BackupTaskInformation taskInfo)
        {
            // Stays false when taskInfo is null, so a null input looks the same as a successful
            // registration at the highest run level.
            bool runAsHighestLevelNotSupported = false;
            if (taskInfo != null)
            {
                using (TaskService taskScheduler = new TaskService())
                {
                    TaskDefinition definition;
                    // Reusing the existing definition keeps any settings this method does not
                    // overwrite; a new definition is built only when no task with that name
                    // exists.
                    Task currentBackupTask = this._taskServiceWrapper.FindTask(taskInfo, taskScheduler);
                    if (null != currentBackupTask)
                    {
                        definition = currentBackupTask.Definition;
                    }
                    else
                    {
                        definition = taskScheduler.NewTask();
                    }

                    definition.RegistrationInfo.Description = taskInfo.BackupScheduledTaskName;

                    // The flags are tested in order daily, weekly, monthly and only the first true
                    // one builds a trigger; if none is set the triggers stay as they were, which
                    // is none for a new task.
                    if (taskInfo.IsDailyTask)
                    {
                        CreateDailyTrigger(definition, taskInfo);
                    }
                    else if (taskInfo.IsWeeklyTask)
                    {
                        CreateWeeklyTrigger(definition, taskInfo);
                    }
                    else if (taskInfo.IsMonthlyTask)
                    {
                        CreateMonthlyTrigger(definition, taskInfo);
                    }

                    definition.Settings.Enabled = taskInfo.IsActivateBackupSchedule;

                    // This is a Windows 7 and above feature.
                    if (!App.IsWindowsXPOr2003())
                    {
                        // On newer systems a failed run is restarted up to 3 times, one minute
                        // apart.
                        definition.Settings.RestartInterval = TimeSpan.FromMinutes(1);
                        definition.Settings.RestartCount = 3;
                    }

                    // Clearing first keeps updates of an existing task from piling up duplicate
                    // exec actions.
                    definition.Actions.Clear();

                    // The task runs as SYSTEM; on newer systems the S4U logon type is set below as
                    // well.
                    definition.Principal.UserId = "SYSTEM";
                    
                    // This is a Windows 7 and above feature.
                    if (!App.IsWindowsXPOr2003())
                    {
                        definition.Principal.LogonType = TaskLogonType.S4U;
                    }

                    IPathResolver pathResolverObj = this._unitycontainerObj.Resolve<IPathResolver>();
                    string executablePath = pathResolverObj.DBServiceToolFilePath;
                    string filepath = Path.Combine(pathResolverObj.BackupConfigurationFolderPath, pathResolverObj.BackupConfigurationFileName);
                    string noUIArgument = Resource.StringConstantMsg;
                    // The argument string is the no-UI constant followed by the configuration file
                    // path in double quotes, so a path containing spaces reaches the tool as one
                    // argument.
                    string args = noUIArgument + "\"" + filepath + "\"";
                    definition.Actions.Add(new ExecAction(executablePath, args, null));

                    // The wrapper first tries the highest run level and, on
                    // UnauthorizedAccessException, registers again with LUA and returns true.
                    runAsHighestLevelNotSupported = this._taskServiceWrapper.RegisterTaskDefinition(taskInfo, taskScheduler, definition);
                }
            }

            return runAsHighestLevelNotSupported;
        }

        /// <summary>
        /// Disable a scheduler task, if its exist.
        /// </summary>
        /// <param name="taskInfo">Backup information details</param>
        /// <returns>Task exists and disabled or not</returns>
        public bool DisableScheduledTaskIfExists(BackupTaskInformation taskInfo)
        {
            // Returned false when taskInfo is null or no task with that name exists, since nothing
            // is registered in either case.
            bool runAsHighestLevelNotSupported = false;

            if (taskInfo != null)
            {
                using (TaskService taskScheduler = new TaskService())
                {
                    Task currentBackupTask = this._taskServiceWrapper.FindTask(taskInfo, taskScheduler);
                    if (null != currentBackupTask)
                    {
                        TaskDefinition currentTaskDefinition = currentBackupTask.Definition;
                        // Only the Enabled setting changes; the trigger, principal and action stay
                        // as they are, so a later CreateOrUpdateTask can turn the task back on.
                        currentTaskDefinition.Settings.Enabled = false;
                        runAsHighestLevelNotSupported = this._taskServiceWrapper.RegisterTaskDefinition(taskInfo, taskScheduler, currentTaskDefinition);
                    }
                }
            }

            return runAsHighestLevelNotSupported;
        }

        /// <summary>
        /// Create task scheduler daily trigger.
        /// </summary>
        /// <param name="definition">Task definition</param>
        /// <param name="taskInfo">Backup task details</param>
        private static void CreateDailyTrigger(TaskDefinition definition, BackupTaskInformation taskInfo)
        {
            using (DailyTrigger trigger = new DailyTrigger())
            {
                // A null InitialTime starts the trigger at the current time; otherwise the stored
                // time is used as the start boundary.
                trigger.StartBoundary = taskInfo.InitialTime == null ? DateTime.Now : (DateTime)taskInfo.InitialTime;
                // An interval of 1 runs the backup every day at the time of day in StartBoundary.
                trigger.DaysInterval = 1;
                // Clearing before adding leaves exactly one trigger, which
                // GetTaskInformationByTaskName reads back as the first one.
                definition.Triggers.Clear();
                definition.Triggers.Add(trigger);
            }
        }

        /// <summary>
        /// Create task scheduler weekly trigger.
        /// </summary>
        /// <param name="definition">Task definition</param>
        /// <param name="taskInfo">Backup task details</param>
        private static void CreateWeeklyTrigger(TaskDefinition definition, BackupTaskInformation taskInfo)
        {
            using (WeeklyTrigger trigger = new WeeklyTrigger())
            {
                trigger.StartBoundary = taskInfo.InitialTime == null ? DateTime.Now : (DateTime)taskInfo.InitialTime;
                // The selected weekday flags are combined into one bit mask, and WeeksInterval 1
                // repeats the backup every week on those days.
                trigger.DaysOfWeek = GetSelectedWeekDaysFromTaskInfo(taskInfo);
                trigger.WeeksInterval = 1;
                definition.Triggers.Clear();
                definition.Triggers.Add(trigger);
            }
        }

        /// <summary>
        /// Create monthly task trigger.
        /// </summary>
        /// <param name="definition">Task definition</param>
        /// <param name="taskInfo">Backup task details</param>
        private static void CreateMonthlyTrigger(TaskDefinition definition, BackupTaskInformation taskInfo)
        {
            using (MonthlyTrigger trigger = new MonthlyTrigger())
            {
                trigger.StartBoundary = taskInfo.InitialTime == null ? DateTime.Now : (DateTime)taskInfo.InitialTime;
                // The text "Last" maps to the last-day-of-month option with an empty day list; any
                // other value is parsed as a day number, so "15" becomes the single day {15}.
                if (taskInfo.DayOfMonth.Equals("Last"))
                {
                    trigger.RunOnLastDayOfMonth = true;
                    trigger.DaysOfMonth = new int[0];
                }
                else
                {
                    trigger.DaysOfMonth = new int[] { Convert.ToInt32(taskInfo.DayOfMonth, CultureInfo.InvariantCulture) };
                }

                definition.Triggers.Clear();
                definition.Triggers.Add(trigger);
            }
        }

        /// <summary>
        /// Method to get selected Week days from Task Info object
        /// </summary>
        /// <param name="taskInfo">Object of the selected schedular from the grid</param>
        /// <returns>Indicates the selected week days</returns>
        private static DaysOfTheWeek GetSelectedWeekDaysFromTaskInfo(BackupTaskInformation taskInfo)
        {
            // Starts from no days and ORs in each selected day; Monday and Friday selected give
            // Monday | Friday.
            DaysOfTheWeek daysOfTheWeek = 0;

            if (taskInfo.IsSundaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Sunday;
            }

            if (taskInfo.IsMondaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Monday;
            }

            if (taskInfo.IsTuesdaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Tuesday;
            }

            if (taskInfo.IsWednesdaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Wednesday;
            }

            if (taskInfo.IsThursdaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Thursday;
            }

            if (taskInfo.IsFridaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Friday;
            }

            if (taskInfo.IsSaturdaySelected)
            {
                daysOfTheWeek = daysOfTheWeek | DaysOfTheWeek.Saturday;
            }

            return daysOfTheWeek;
        }

        /// <summary>
        /// Method to set week days from the task scheduler
        /// </summary>
        /// <param name="task">Scheduler object</param>
        /// <param name="taskInformation">Task Information object</param>
        private static void SetSelectedWeekDaysFromTaskScheduler(Task task, BackupTaskInformation taskInformation)
        {
            // Reverses GetSelectedWeekDaysFromTaskInfo for a weekly first trigger; any other
            // trigger type leaves the flags untouched.
            TaskTriggerType triggerType = task.Definition.Triggers[0].TriggerType;
            if (triggerType.Equals(TaskTriggerType.Weekly))
            {
                DaysOfTheWeek daysOfTheWeek = (task.Definition.Triggers[0] as WeeklyTrigger).DaysOfWeek;
                // Flags are only ever set to true here and never cleared, so a day already marked
                // on the passed object stays marked even if the task does not include it.
                if ((daysOfTheWeek & DaysOfTheWeek.Sunday) != 0)
                {
                    taskInformation.IsSundaySelected = true;
                }

                if ((daysOfTheWeek & DaysOfTheWeek.Monday) != 0)
                {
                    taskInformation.IsMondaySelected = true;
                }

                if ((daysOfTheWeek & DaysOfTheWeek.Tuesday) != 0)
                {
                    taskInformation.IsTuesdaySelected = true;
                }

                if ((daysOfTheWeek & DaysOfTheWeek.Wednesday) != 0)
                {
                    taskInformation.IsWednesdaySelected = true;
                }

                if ((daysOfTheWeek & DaysOfTheWeek.Thursday) != 0)
                {
                    taskInformation.IsThursdaySelected = true;
                }

                if ((daysOfTheWeek & DaysOfTheWeek.Friday) != 0)
                {
                    taskInformation.IsFridaySelected = true;
                }

                if ((daysOfTheWeek & DaysOfTheWeek.Saturday) != 0)
                {
                    taskInformation.IsSaturdaySelected = true;
                }
            }
        }

        /// <summary>
        /// Method to get the task scheduler task trigger type
        /// </summary>
        /// <param name="task">The task scheduler task</param>
        /// <param name="taskInformation">Object of the backup task information</param>
        private static void GetTriggerTypeFromTaskScheduled(Task task, BackupTaskInformation taskInformation)
        {
            TaskDefinition definition = task.Definition;
            // Like GetTaskInformationByTaskName, only the first trigger decides the frequency.
            TaskTriggerType taskType = definition.Triggers[0].TriggerType;

            // Exactly one frequency flag is set for daily, weekly or monthly triggers; any other
            // trigger type leaves all three flags as they were.
            if (taskType.Equals(TaskTriggerType.Daily))
            {
                taskInformation.IsDailyTask = true;
                taskInformation.IsWeeklyTask = false;
                taskInformation.IsMonthlyTask = false;
            }
            else if (taskType.Equals(TaskTriggerType.Weekly))
            {
                taskInformation.IsDailyTask = false;
                taskInformation.IsWeeklyTask = true;
                taskInformation.IsMonthlyTask = false;
                SetSelectedWeekDaysFromTaskScheduler(task, taskInformation);
            }
            else if (taskType.Equals(TaskTriggerType.Monthly))
            {
                taskInformation.IsDailyTask = false;
                taskInformation.IsWeeklyTask = false;
                taskInformation.IsMonthlyTask = true;
                MonthlyTrigger taskDefinitions = definition.Triggers[0] as MonthlyTrigger;

                // This is a Windows 7 and above feature.
                if (!App.IsWindowsXPOr2003())
                {
                    // On newer systems the last-day option maps back to "Last"; otherwise the
                    // first entry of DaysOfMonth becomes the text, so {15} gives "15".
                    taskInformation.DayOfMonth = taskDefinitions.RunOnLastDayOfMonth ? "Last" : Convert.ToString(taskDefinitions.DaysOfMonth[0], CultureInfo.InvariantCulture);
                }
                else
                {
                    // On Windows XP or 2003 the last-day option is not read, so the first entry of
                    // DaysOfMonth is always used.
                    taskInformation.DayOfMonth = Convert.ToString(taskDefinitions.DaysOfMonth[0], CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
