using Microsoft.Practices.EnterpriseLibrary.Validation;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;
using Qiagen.Theme.Utility;
using RGAMBackupTool.ObjectModel;
using System;
using System.Threading.Tasks;

namespace RGAMBackupTool.Services.Helper
{
    /// <summary>
    /// Defines the interface for Input validator.
    /// </summary>
    public interface IBackupInputValidator
    {
        /// <summary>
        /// Methods for validate data in the task information 
        /// </summary>
        /// <param name="taskInformation">Task information</param>
        /// <returns>Validation result</returns>
        ValidationResults Validate(BackupTaskInformation taskInformation);

        /// <summary>
        /// Add information messages for the validation result
        /// </summary>
        /// <param name="messages">Message list to which the information message add</param>
        /// <param name="taskInformation">Task information</param>
        /// <exception cref="System.ArgumentNullException">
        /// Throws if any of input parameter is null
        /// </exception>
        void AddInformationMessages(QiagenObservableList<MessageItem> messages, BackupTaskInformation taskInformation);
    }
}
