/*
 * Checks the user's restore input and collects each problem as a validation result, keyed by the
 * name of the property it concerns. Validate is the entry point and runs a fixed sequence of
 * checks on the restore task information. It checks the source selection first, then either the
 * custom-server fields or the configured-connection fields, then the connection state, and the
 * backup file path only once the connection check has succeeded. Several steps also write flags
 * back onto the task information, such as the password-valid flags, EnableTestConnection and
 * IsValidInput, and later steps and later validation passes read them. The finished result set is
 * also registered on the task information as this validator's external result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Qiagen.ApplicationFramework.Foundation.Model;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;
using Qiagen.ApplicationFramework.Internationalization;
using Qiagen.Theme.Utility;
using RGAMBackupTool.ObjectModel;
using static RGAMBackupTool.Resources.Messages;
using RGAMBackupTool.ToolUtility.Resources;
using ErrorMessageKeys = RGAMBackupTool.Resources.ErrorMessages.MessageKeys;

using System.Text.RegularExpressions;


namespace RGAMBackupTool.Services.Helper
{
    /// <summary>
    /// The two compiled patterns are the only state held per instance; every check otherwise reads
    /// and writes the task information passed in.
    /// </summary>
    public class RestoreInputValidator : ValidationBase, IRestoreInputValidator
    {
        /// <summary>
        /// Compared case-insensitively at the end of the path, so ".ZIP" passes as well as ".zip".
        /// </summary>
        private const string RestoreZipFileExtension = ".zip";

        private readonly Regex FilePathRegex;

        /// <summary>
        /// Anchored only at the start: a drive letter with colon and backslash, or two backslashes,
        /// followed by at least one more character. So "C:\" alone and "D:backup.zip" both fail,
        /// and the rest of the path is not checked here.
        /// </summary>
        private readonly Regex ValidFilePattern;

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreInputValidator"/> class.
        /// </summary>
        public RestoreInputValidator()
        {
            // Both patterns are built once per validator instance and reused on every validation
            // pass; a path matching this one is rejected before any other file check runs.
            // Leading or trailing whitespace; a drive-letter path ("C:\") or a UNC path ("\\server\").
            FilePathRegex = new Regex("^\\s+|\\s+$");
            ValidFilePattern = new Regex("^([a-zA-Z]:\\\\|\\\\\\\\).+");
        }

        /// <summary>
        /// Validates the specified restore task info.
        /// </summary>
        /// <param name="taskInformation">The information.</param>
        /// <returns>Results from validation.</returns>
        public ValidationResults Validate(RestoreTaskInformation taskInformation)
        {
            // A fresh result set per call, so nothing from an earlier pass carries over; this same
            // object is later registered on the task information.
            var results = new ValidationResults();
            ValidateRestoreSettings(results, taskInformation);
            return results;
        }

        /// <summary>
        /// Adds an information message when the connection check has not succeeded.
        /// </summary>
        /// <param name="messages">The messages.</param>
        /// <param name="taskInformation">The task information.</param>
        public void AddInformationMessages(QiagenObservableList<MessageItem> messages, RestoreTaskInformation taskInformation)
        {
            int index = 0;

            if (taskInformation != null)
            {
                // The message is inserted at position 0 so it leads the list. Nothing is added
                // when the task information or the list is null, or when the connection check has
                // already succeeded.
                if (!taskInformation.IsConnectionCheckSuccessful && messages != null)
                {
                    messages.Insert(index, new InfoMessageItem(new QiagenMessage(MessageKeys.Restore_RestoreSource_InformationMessage)));
                    index++;
                }

            }

        }

        #region Private methods
        /// <summary>
        /// Validation for restore source Page.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>       
        private void ValidateRestoreSettings(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // Clears this validator's earlier result on the task information first; the new set is
            // attached only at the end, after every check below has run.
            taskInformation.SetExternalValidationResult(this, null);

            ValidateRestoreSourceSelection(results, taskInformation);

            // When IsConnectionValid is true, the custom-server and admin fields are checked one
            // by one. Otherwise the configured-connection branch runs, and it flags fields only if
            // test connection was left enabled by the previous pass.
            if (taskInformation.IsConnectionValid)
            {
                ValidateCustomServerConnectionSettings(results, taskInformation);
            }
            else
            {
                ValidateConfiguredConnectionProperties(results, taskInformation);
            }

            // Must run after the field checks, because it derives EnableTestConnection from the
            // results collected up to this point.
            ValidateConnectionToRestoreSource(results, taskInformation);

            // The path is only checked once the connection check has succeeded, so a path error
            // never shows while the connection is still unresolved.
            if (taskInformation.IsConnectionCheckSuccessful)
            {
                ValidatePathLocation(results, taskInformation);
            }

            // Runs last so that IsValidInput reflects every result, path results included.
            ValidateRestoreCanBeExecuted(results, taskInformation);

            taskInformation.SetExternalValidationResult(this, results);
        }

        /// <summary>
        /// Validates that a restore source has been selected.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>
        private static void ValidateRestoreSourceSelection(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // Null and empty both count as no selection; a whitespace-only value passes this
            // check.
            if (string.IsNullOrEmpty(taskInformation.RestoreSource))
            {
                results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Restore_RestoreSource_SelectBackupSource),
                                                       target: taskInformation,
                                                       key: Constants.PROPERTY_NAME_RESTORESOURCE,
                                                       tag: string.Empty,
                                                       validator: null));
            }
        }

        /// <summary>
        /// Validates the custom server connection settings.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "SAMGPI-465")]
        private static void ValidateCustomServerConnectionSettings(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // The database fields are checked only for a custom server. The admin checks further
            // down run for any server, as long as a source is chosen.
            if (taskInformation.IsCustomServer)
            {
                if (string.IsNullOrEmpty(taskInformation.DBInstanceName))
                {
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_EnterDBInstanceName),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_DBINSTANCENAME,
                                                           tag: string.Empty,
                                                           validator: null));
                }

                // The default express instance needs no user name or password.
                if (string.IsNullOrEmpty(taskInformation.DBUserName) &&
                    (!string.Equals(taskInformation.DBInstanceName, Labels.SQLEXPRESS_Instance, StringComparison.OrdinalIgnoreCase)))
                {
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_EnterDBUserName),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_DBUSERNAME,
                                                           tag: string.Empty,
                                                           validator: null));
                }

                // The express exemption applies here as well. The else branch sets
                // IsDBPasswordValid to true whenever no error is added: for example, an empty
                // password with the express instance name still marks the password valid.
                if (string.IsNullOrEmpty(taskInformation.DBPassword) &&
                    (!string.Equals(taskInformation.DBInstanceName, Labels.SQLEXPRESS_Instance, StringComparison.OrdinalIgnoreCase)))
                {
                    taskInformation.IsDBPasswordValid = false;

                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_EnterDBPassword),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_DBPASSWORD,
                                                           tag: string.Empty,
                                                           validator: null));
                }
                else
                {
                    taskInformation.IsDBPasswordValid = true;
                }
            }

            // Admin credentials are only checked once a restore source is selected, so an empty
            // source yields just the selection message from the earlier step.
            if (!string.IsNullOrEmpty(taskInformation.RestoreSource))
            {
                if (string.IsNullOrEmpty(taskInformation.AdminUserName))
                {
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Restore_EnterAdminUserName),
                                                               target: taskInformation,
                                                               key: Constants.PROPERTY_NAME_ADMIN_USER_NAME,
                                                               tag: string.Empty,
                                                               validator: null));
                }

                if (string.IsNullOrEmpty(taskInformation.AdminPassword))
                {
                    taskInformation.IsAdminPasswordValid = false;

                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Restore_EnterAdminPassword),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_ADMIN_PASSWORD,
                                                           tag: string.Empty,
                                                           validator: null));
                }
                else
                {
                    taskInformation.IsAdminPasswordValid = true;
                }
            }
        }

        /// <summary>
        /// Validates Test connection check for default connection properties.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>
        private static void ValidateConfiguredConnectionProperties(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // EnableTestConnection here still holds the value that
            // ValidateConnectionToRestoreSource wrote on the previous Validate call. That step
            // runs after this one in the sequence and overwrites the value.
            if (taskInformation.EnableTestConnection)
            {
                if (taskInformation.IsCustomServer)
                {
                    // Each connection field gets the same generic message under its own key, so
                    // every affected field is flagged individually. As in the other branch, the
                    // express instance skips the user name and password.
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_ConnectionProperties), target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_DBINSTANCENAME, tag: string.Empty, validator: null));

                    if (!string.Equals(taskInformation.DBInstanceName, Labels.SQLEXPRESS_Instance, StringComparison.OrdinalIgnoreCase))
                    {
                        results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_ConnectionProperties), target: taskInformation,
                                                               key: Constants.PROPERTY_NAME_DBUSERNAME, tag: string.Empty, validator: null));

                        taskInformation.IsDBPasswordValid = false;
                        results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_ConnectionProperties), target: taskInformation,
                                                               key: Constants.PROPERTY_NAME_DBPASSWORD, tag: string.Empty, validator: null));
                    }

                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_ConnectionProperties), target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_ADMIN_USER_NAME, tag: string.Empty, validator: null));

                    taskInformation.IsAdminPasswordValid = false;
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_ConnectionProperties), target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_ADMIN_PASSWORD, tag: string.Empty, validator: null));
                }
                else
                {
                    // For the default instance no database fields apply, so the restore source and
                    // both admin fields are flagged with the default-instance test-connection
                    // error.
                    results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_RGAMDefaultInstance_TestConnection),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_RESTORESOURCE,
                                                           tag: string.Empty,
                                                           validator: null));

                    results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_RGAMDefaultInstance_TestConnection),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_ADMIN_USER_NAME,
                                                           tag: string.Empty,
                                                           validator: null));

                    taskInformation.IsAdminPasswordValid = false;
                    results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_RGAMDefaultInstance_TestConnection),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_ADMIN_PASSWORD,
                                                           tag: string.Empty,
                                                           validator: null));
                }
            }
        }

        /// <summary>
        /// Validates whether the connection to a custom server can be made.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>
        private static void ValidateConnectionToRestoreSource(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // True only when every result collected so far carries the test-connection tag. With
            // no results, 0 equals 0 and the flag is true. For example, with one result added
            // under a string.Empty tag (as every result here is) and the tag constant being any
            // non-empty name, the count is 0 against 1 and the flag becomes false.
            taskInformation.EnableTestConnection =
            results.FindAll(TagFilter.Include, Constants.PROPERTY_NAME_ENABLETESTCONNECTION).Count == results.Count;

            if (taskInformation.EnableTestConnection)
            {
                // The connection-check error is added only when test connection is enabled and the
                // check has not yet succeeded.
                if (!taskInformation.IsConnectionCheckSuccessful)
                {
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Backup_BackupSource_ConnectionCheck),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_CONNECTIONCHECKSUCCESSFUL,
                                                           tag: string.Empty,
                                                           validator: null));
                }
            }
        }

        /// <summary>
        /// Validates the file or media selection to proceed with restore.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>
        private void ValidatePathLocation(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // A null path skips every path check, while an empty or whitespace-only path gets the
            // enter-path message.
            if (taskInformation.PathLocation != null)
            {
                if (string.IsNullOrWhiteSpace(taskInformation.PathLocation))
                {
                    results.AddResult(new ValidationResult(message: new QiagenMessage(MessageKeys.Restore_PathLocation_EnterPath),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_PATHLOCATION,
                                                           tag: string.Empty,
                                                           validator: null));
                }
                else
                {
                    // The limit is inclusive: 255 characters pass and 256 are rejected, with no
                    // further path checks.
                    if (taskInformation.PathLocation.Length > 255)
                    {
                        results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_FilePath_LengthExceeded),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_PATHLOCATION,
                                                           tag: string.Empty,
                                                           validator: null));
                    }
                    else
                    {


                        // The else-if chain reports at most one path problem: whitespace first,
                        // then notation, extension and existence. For example, " C:\b.zip" stops
                        // at the whitespace check, and the disk is only touched once all the text
                        // checks pass.
                        if (FilePathRegex.IsMatch(taskInformation.PathLocation))
                        {
                            results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_FilePath_LeadingTrailingWhiteSpaces),
                                                           target: taskInformation,
                                                           key: Constants.PROPERTY_NAME_PATHLOCATION,
                                                           tag: string.Empty,
                                                           validator: null));
                        }
                        else if (ValidFilePattern.IsMatch(taskInformation.PathLocation) == false)
                        {
                            // A relative path such as "backup.zip" or "D:backup.zip" ends here,
                            // because the pattern demands a drive root or a double-backslash
                            // prefix.
                            results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_PathLocation_NoValidNotation),
                                                               target: taskInformation,
                                                               key: Constants.PROPERTY_NAME_PATHLOCATION,
                                                               tag: string.Empty,
                                                               validator: null));
                        }

                        else if (taskInformation.PathLocation.EndsWith(RestoreZipFileExtension, StringComparison.OrdinalIgnoreCase) == false)
                        {
                            // For example, "\\srv\share\b.ZIP" passes this check because the
                            // suffix test ignores case, while "C:\b.bak" is stopped here.
                            results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_ValidZipFile),
                                                               target: taskInformation,
                                                               key: Constants.PROPERTY_NAME_PATHLOCATION,
                                                               tag: string.Empty,
                                                               validator: null));
                        }

                        else if (!File.Exists(taskInformation.PathLocation))
                        {
                            // File.Exists also returns false for a directory or for a path that
                            // cannot be accessed, so these cases get the same not-exist message.
                            results.AddResult(new ValidationResult(message: new QiagenMessage(ErrorMessageKeys.Restore_BackupFileNotExist),
                                                              target: taskInformation,
                                                              key: Constants.PROPERTY_NAME_PATHLOCATION,
                                                              tag: string.Empty,
                                                              validator: null));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the restore can be executed with the current input.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="taskInformation">Restore Task Information</param>
        private static void ValidateRestoreCanBeExecuted(ValidationResults results, RestoreTaskInformation taskInformation)
        {
            // The same all-tagged rule as EnableTestConnection, applied to the complete set. Any
            // untagged result, including a path error, makes the input invalid, and an empty set
            // makes it valid.
            taskInformation.IsValidInput =
            results.FindAll(TagFilter.Include, Constants.PROPERTY_NAME_ENABLETESTCONNECTION).Count == results.Count;
        }
        #endregion
    }
}
