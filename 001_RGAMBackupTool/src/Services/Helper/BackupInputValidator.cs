/*
 * Validates the backup settings a user entered and collects the problems as validation results
 * keyed by the settings field they belong to. Validate runs a fixed sequence of private checks:
 * backup source, database connection, backup location, backup name, retention and schedule.
 * Several checks also write flags back onto the BackupTaskInformation, such as IsPasswordValid,
 * EnableTestConnection, IsNetworkPathValid and IsValidInput. Later checks read results and flags
 * that earlier checks produced, so the call order in ValidateBackupSettings matters.
 * AddInformationMessages is separate: it puts informational notes at the top of an existing
 * message list.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;
using Qiagen.ApplicationFramework.Internationalization;
using Qiagen.Theme.Utility;
using RGAMBackupTool.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Qiagen.ApplicationFramework.Foundation.Model;
using RGAMBackupTool.Resources;

namespace RGAMBackupTool.Services.Helper
{
    /// <summary>
    /// This class provides methods to validate settings defined by the user in the settings window.
    /// </summary>
    public class BackupInputValidator : ValidationBase, IBackupInputValidator
    {
        /// <summary>
        /// Matches a path that ends in one or more whitespace characters; the local and network
        /// path checks share it.
        /// </summary>
        private readonly Regex BackupLocationPathWhiteSpaceValidationRegEx;
        /// <summary>
        /// Matches a drive-letter path: one ASCII letter, a colon and a backslash, followed by
        /// anything, for example "D:\Backups".
        /// </summary>
        private readonly Regex BackupLocationPathValidationRegEx;

        /// <summary>
        ///     This method initializes the class BackupInputValidator.
        /// </summary>
        public BackupInputValidator()
        {
            BackupLocationPathWhiteSpaceValidationRegEx = new Regex("\\s+$");
            // Both patterns are built once here and reused on every validation call.
            BackupLocationPathValidationRegEx = new Regex("^[a-zA-Z]:[\\\\].*");
        }

        /// <summary>
        ///     Validates the validation targets defined by the backup settings.
        /// </summary>
        public ValidationResults Validate(BackupTaskInformation taskInformation)
        {
            // A fresh collection on each call, so results from an earlier run never carry over.
            var results = new ValidationResults();
            ValidateBackupSettings(results, taskInformation);

            return results;
        }

        /// <summary>
        /// This method will add the informational messages above the 
        /// validaton messages.
        /// </summary>
        /// <param name="messages">The validation messages.</param>
        /// <param name="taskInformation">The info item which contains all the necessary properties for backup.</param>
        public void AddInformationMessages(QiagenObservableList<MessageItem> messages, BackupTaskInformation taskInformation)
        {
            // Insert position: the first message goes to index 0, and a second one goes right
            // after it, so both stay ahead of the validation messages already in the list.
            int index = 0;

            // Null task or null list adds nothing. When both notes apply, the connection note
            // comes first and the schedule note second.
            if (taskInformation != null && !taskInformation.IsConnectionCheckSuccessful && messages != null)
            {
                messages.Insert(index, new InfoMessageItem(new QiagenMessage(Messages.MessageKeys.Backup_BackupSource_InformationMessage)));
                index += 1;
            }
            if (taskInformation != null && !taskInformation.IsActivateBackupSchedule && messages != null)
            {
                messages.Insert(index, new InfoMessageItem(new QiagenMessage(Messages.MessageKeys.Backup_NoScheduleDefined)));
            }
        }

        /// <summary>
        /// Writes the results to the task twice: it clears them at the start and publishes the full
        /// set at the end.
        /// </summary>
        private void ValidateBackupSettings(ValidationResults results, BackupTaskInformation taskInformation)
        {
                // Clears this validator's earlier external result on the task before any check
                // runs.
                taskInformation.SetExternalValidationResult(this, null);

                // The source check runs first so that an empty source is already in the results
                // when ValidateConnectionToBackupSource counts them.
                ValidateBackupSourceSelection(results, taskInformation);
                // A valid connection gets its individual fields checked. Otherwise every
                // connection field is flagged to ask for the connection properties.
                if(taskInformation.IsConnectionValid == true)
                    ValidateCustomServerConnectionSettings(results, taskInformation);
                else
                {
                    ValidateConfiguredConnectionProperties(results, taskInformation);
                }
                // This must follow the source and connection checks, because it judges only the
                // results collected so far.
                ValidateConnectionToBackupSource(results, taskInformation);

                // Location, name, archive length and retention checks run only after a successful
                // connection check. Until then, only source, connection and schedule errors
                // appear.
                if (taskInformation.IsConnectionCheckSuccessful == true)
                {
                    // Local and network locations are validated in different ways. An unverified
                    // network connection only gets its fields flagged.
                    if (!taskInformation.IsNetworkPath)
                        ValidateLocalPath(results, taskInformation);
                    else
                    {
                        if (taskInformation.IsNetworkPathConnectionValid == true)
                            ValidateNetworkPath(results, taskInformation);
                        else
                        {
                            ValidateNetworkPathConnectionProperties(results, taskInformation);
                        }
                    }

                    // The length check below still runs on an empty name, so an empty name can
                    // produce two results on the BackupName key.
                    if (String.IsNullOrEmpty(taskInformation.BackupName))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_DefineBackupName), taskInformation, "BackupName", string.Empty, null));
                    }

                    ValidateZipFolderPath(results, taskInformation);
                    ValidateMaxNumberOfBackupFiles(results, taskInformation);
                }

                // Schedule checks run whether or not the connection check succeeded.
                if(taskInformation.IsActivateBackupSchedule == true)
                {
                    if(!taskInformation.InitialTime.HasValue)
                    {
                        // This result is added without a target object, unlike most checks here.
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_InitialTime_EnterValidTime), null, "InitialTime", string.Empty, null));
                    }
                    ValidateWeeklySelection(results,taskInformation);
                    ValidateMonthlySelection(results, taskInformation);

                }
                // Must stay last so that IsValidInput reflects every result added above.
                ValidateBackupCanBeCreated(results, taskInformation);
                // Publishes the finished collection to the task. The same object is also returned
                // by Validate.
                taskInformation.SetExternalValidationResult(this,results);
        }

        /// <summary>
        /// Sets IsValidInput to true only when every result carries the tag "File". An empty result
        /// set gives 0 == 0, which is true.
        /// </summary>
        private static void ValidateBackupCanBeCreated(ValidationResults results,
                                                       BackupTaskInformation taskInformation)
        {
            taskInformation.IsValidInput = results.FindAll(TagFilter.Include, "File").Count == results.Count;
        }

        /// <summary>
        /// Only monthly tasks are checked. DayOfMonth is compared as an exact string, so "29"
        /// matches but " 29" does not.
        /// </summary>
        private static void ValidateMonthlySelection(ValidationResults results, BackupTaskInformation taskInformation)
        {
            if (taskInformation.IsMonthlyTask)
            {
                if (string.IsNullOrEmpty(taskInformation.DayOfMonth))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_DayOfMonth_SelectDay), null, "DayOfMonth", string.Empty, null));
                }
                else if (taskInformation.DayOfMonth.Equals("29") || taskInformation.DayOfMonth.Equals("30") ||
                         taskInformation.DayOfMonth.Equals("31"))
                {
                    // Days 29 to 31 get a message tagged "File" with no key. That tag keeps
                    // IsValidInput and EnableTestConnection true, so the message acts as a notice
                    // rather than a blocking error.
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_DayOfMonth_NotEveryMonth, taskInformation.DayOfMonth), null, null, "File", null));
                }
                else if (App.IsWindowsXPOr2003() && taskInformation.DayOfMonth.Equals("LastDay", StringComparison.OrdinalIgnoreCase))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_Monthly_WindowsXPMessage), null, "DayOfMonth", string.Empty, null));
                }
            }
        }

        /// <summary>
        /// Applies only to weekly tasks with all seven day flags false. One selected day, for
        /// example Friday, skips the whole block.
        /// </summary>
        private static void ValidateWeeklySelection(ValidationResults results, BackupTaskInformation taskInformation)
        {
            if (taskInformation.IsWeeklyTask && taskInformation.IsMondaySelected == false &&
                taskInformation.IsTuesdaySelected == false
                && taskInformation.IsWednesdaySelected == false && taskInformation.IsThursdaySelected == false
                && taskInformation.IsFridaySelected == false && taskInformation.IsSaturdaySelected == false &&
                taskInformation.IsSundaySelected == false)
            {
                // One result per day key, so that every day checkbox is marked, not just one.
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Monday", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Tuesday", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Wednesday", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Thursday", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Friday", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Saturday", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_Weekly_SelectDay), taskInformation, "Sunday", string.Empty, null));
            }
        }

        /// <summary>
        /// Joins the location and the name with a backslash and limits the result to 230
        /// characters. A null PathLocation or BackupName joins as empty text.
        /// </summary>
        private static void ValidateZipFolderPath(ValidationResults results, BackupTaskInformation taskInformation)
        {
            string temporaryPath = taskInformation.PathLocation + "\\" + taskInformation.BackupName;
            // Example: a 220-character location plus "\" plus a 10-character name gives 231, which
            // flags both fields. A 9-character name gives exactly 230, which passes.
            if (temporaryPath.Length > 230)
            {
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocationBackupName_LengthExceeded), taskInformation, "BackupName", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocationBackupName_LengthExceeded), taskInformation, "PathLocation",string.Empty, null));                
            }
        }

        /// <summary>
        /// A null or empty BackupSource adds a blocking result on the BackupSource key.
        /// </summary>
        private static void ValidateBackupSourceSelection(ValidationResults results,
                                                          BackupTaskInformation taskInformation)
        {
            if (String.IsNullOrEmpty(taskInformation.BackupSource))
            {
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_BackupSource_SelectBackupSource), taskInformation, "BackupSource", string.Empty, null));
            }
        }

        /// <summary>
        /// EnableTestConnection is true only when no blocking result exists yet, meaning all
        /// results so far are tagged "File" or there are none.
        /// </summary>
        private static void ValidateConnectionToBackupSource(ValidationResults results,
                                                             BackupTaskInformation taskInformation)
        {
            taskInformation.EnableTestConnection = results.FindAll(TagFilter.Include, "File").Count == results.Count;
            // When testing is possible but the check has not succeeded yet, a ConnectionCheck
            // result asks the user to run it. That result is untagged, so it also makes
            // IsValidInput false.
            if ((taskInformation.EnableTestConnection == true) && (taskInformation.IsConnectionCheckSuccessful == false))
            {
                results.AddResult(new ValidationResult(new QiagenMessage(Messages.MessageKeys.Backup_BackupSource_ConnectionCheck), taskInformation, "ConnectionCheck", string.Empty, null));
            }
        }

        /// <summary>
        /// Runs only when the number of files is limited. Accepted values are 1 to 999 inclusive.
        /// Example: 0 hits the lower-limit message and 1000 hits the upper-limit message.
        /// </summary>
        private static void ValidateMaxNumberOfBackupFiles(ValidationResults results,
                                                           BackupTaskInformation taskInformation)
        {
            // Null means no value was chosen, and that is reported separately from values out of
            // range.
            if (taskInformation.IsNumberOfFilesLimited == true)
            {
                if (taskInformation.MaxBackupFile == null)
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_SelectMaxBackupFileNumber), taskInformation, "MaxBackupFile", string.Empty, null));
                }
                else if (taskInformation.MaxBackupFile < 1 && taskInformation.MaxBackupFile != null)
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_MaxBackupFile_NotNegative), taskInformation, "MaxBackupFile", string.Empty, null));
                }
                else if(taskInformation.MaxBackupFile > 999 && taskInformation.MaxBackupFile != null)
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_MaxBackupFile_UpperLimit), taskInformation, "MaxBackupFile", string.Empty, null));
                }
            }
        }
        /// <summary>
        /// A null PathLocation adds nothing here. Otherwise the first failing check in the order
        /// blank, trailing whitespace, network notation, drive notation, existence adds exactly one
        /// result.
        /// </summary>
        private void ValidateLocalPath(ValidationResults results, BackupTaskInformation taskInformation)
        {
            if (taskInformation.PathLocation != null)
            {
                // Blank means empty or whitespace only. It is tested before the
                // trailing-whitespace pattern, which would also match such text.
                if (String.IsNullOrWhiteSpace(taskInformation.PathLocation))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_PathLocation_EnterPath), taskInformation, "PathLocation", string.Empty, null));
                }
                else
                {
                    if (BackupLocationPathWhiteSpaceValidationRegEx.IsMatch(taskInformation.PathLocation))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocation_LeadingTrailingWhiteSpaces), taskInformation, "PathLocation", string.Empty, null));
                    }
                    //Application should validate network path here if the check box network path is not enabled.
                    else if (NetworkConnectionHelper.IsNetworkPath(taskInformation.PathLocation))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_PathLocation_EnterLocalPath), taskInformation, "PathLocation", string.Empty, null));
                    }

                    else if (!BackupLocationPathValidationRegEx.IsMatch(taskInformation.PathLocation))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocation_NoValidNotation), taskInformation, "PathLocation", string.Empty, null));
                    }
                    else if (!Directory.Exists(taskInformation.PathLocation))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocation_NotExists), taskInformation, "PathLocation", string.Empty, null));
                    }
                }
            }
        }

        /// <summary>
        /// Only custom servers are checked. With the default instance, no field is examined and
        /// IsPasswordValid is left as it was.
        /// </summary>
        private static void ValidateCustomServerConnectionSettings(ValidationResults results, BackupTaskInformation taskInformation)
        {
            if (taskInformation.IsCustomServer)
            {
                // An empty instance name also enables the user name and password checks below,
                // because empty text is not equal to the SQLEXPRESS label.
                if (String.IsNullOrEmpty(taskInformation.DBInstanceName))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_EnterDBInstanceName), taskInformation, "DBInstance", string.Empty, null));
                }
                // User name and password are not required when the instance name equals the
                // SQLEXPRESS label exactly.
                if (string.IsNullOrEmpty(taskInformation.DBUserName) && !string.Equals(taskInformation.DBInstanceName, RGAMBackupTool.ToolUtility.Resources.Labels.SQLEXPRESS_Instance))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_EnterDBUserName), taskInformation, "DBUserName", string.Empty, null));
                }
                // IsPasswordValid is set on both branches, so it always reflects this run for
                // custom servers.
                if (string.IsNullOrEmpty(taskInformation.DBPassword) && !string.Equals(taskInformation.DBInstanceName, RGAMBackupTool.ToolUtility.Resources.Labels.SQLEXPRESS_Instance))
                {
                    taskInformation.IsPasswordValid = false;
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_EnterDBPassword), taskInformation, "DBPassword", string.Empty, null));
                }
                else
                    taskInformation.IsPasswordValid = true; 
            }
        }

        /// <summary>
        /// Called when the connection is not marked valid. For a custom server it flags all three
        /// connection fields, and for the default instance it flags the source with a request to
        /// test the connection.
        /// </summary>
        private static void ValidateConfiguredConnectionProperties(ValidationResults results,
                                                                   BackupTaskInformation taskInformation)
        {
            if (taskInformation.IsCustomServer)
            {
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_ConnectionProperties), taskInformation, "DBInstance", string.Empty, null));
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_ConnectionProperties), taskInformation, "DBUserName", string.Empty, null));
                // Keeps the password flag consistent with the error placed on the password field.
                taskInformation.IsPasswordValid = false;
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_ConnectionProperties), taskInformation, "DBPassword", string.Empty, null));
            }
            else
            {
                results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_RGAMDefaultInstance_TestConnection), taskInformation, "BackupSource", string.Empty, null));
            }
        }

        /// <summary>
        /// Flags all four network location fields with the same request for connection properties
        /// and marks the location password invalid.
        /// </summary>
        private static void ValidateNetworkPathConnectionProperties(ValidationResults results, BackupTaskInformation taskInformation)
        {
            results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_ConnectionProperties), taskInformation, "PathLocation", string.Empty, null));
            results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_ConnectionProperties), taskInformation, "BackupLocationDomain", string.Empty, null));
            results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_ConnectionProperties), taskInformation, "BackupLocationUser", string.Empty, null));
            taskInformation.IsBackupLocationPasswordValid = false;
            results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_ConnectionProperties), taskInformation, "BackupLocationPassword", string.Empty, null));
        }

        /// <summary>
        /// Starts IsNetworkPathValid at true and clears it on any failed check. A null PathLocation
        /// leaves the flag unchanged and adds nothing.
        /// </summary>
        private void ValidateNetworkPath(ValidationResults results, BackupTaskInformation taskInformation)
        {
            if (taskInformation.PathLocation != null)
            {
                taskInformation.IsNetworkPathValid = true;
                // Path checks are exclusive: blank first, then trailing whitespace, then network
                // notation. Domain, user and password are each checked independently afterward.
                if (String.IsNullOrWhiteSpace(taskInformation.PathLocation))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_PathLocation_EnterNetworkPath), taskInformation, "PathLocation", string.Empty, null));
                    taskInformation.IsNetworkPathValid = false;
                }
                else
                {
                    if (BackupLocationPathWhiteSpaceValidationRegEx.IsMatch(taskInformation.PathLocation))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.ErrorMessages.MessageKeys.Backup_PathLocation_LeadingTrailingWhiteSpaces), taskInformation, "PathLocation", string.Empty, null));
                        taskInformation.IsNetworkPathValid = false;
                    }
                    else if (taskInformation.IsNetworkPath &&
                        !NetworkConnectionHelper.IsNetworkPath(taskInformation.PathLocation))
                    {
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_PathLocation_EnterNetworkPathNotation), taskInformation, "PathLocation", string.Empty, null));
                        taskInformation.IsNetworkPathValid = false;
                    }
                }

                // Domain, user and password count as missing when they are empty or contain only
                // whitespace.
                if (String.IsNullOrWhiteSpace(taskInformation.BackupLocationDomain))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_EnterDomain), taskInformation, "BackupLocationDomain", string.Empty, null));
                    taskInformation.IsNetworkPathValid = false;
                }

                if (String.IsNullOrWhiteSpace(taskInformation.BackupLocationUser))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_EnterUserName), taskInformation, "BackupLocationUser", string.Empty, null));
                    taskInformation.IsNetworkPathValid = false;
                }

                // The location password flag is set on both branches, so it always reflects this
                // run.
                if (String.IsNullOrWhiteSpace(taskInformation.BackupLocationPassword))
                {
                    results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.Backup_NetworkPath_EnterPassword), taskInformation, "BackupLocationPassword", string.Empty, null));
                    taskInformation.IsBackupLocationPasswordValid = false; 
                    taskInformation.IsNetworkPathValid = false;
                }
                else
                    taskInformation.IsBackupLocationPasswordValid = true;

                // The NetworkPathTest result is added only when every network field above passed
                // and the path has not been tested yet.
                if (taskInformation.IsNetworkPathValid == true)
                {
                    if(!taskInformation.IsNetworkPathTested)
                        results.AddResult(new ValidationResult(new QiagenMessage(RGAMBackupTool.Resources.Messages.MessageKeys.NetworkPath_Validity), taskInformation, "NetworkPathTest", string.Empty, null));
                }
            }
        }
    }
}
