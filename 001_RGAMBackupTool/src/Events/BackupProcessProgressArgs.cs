using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Represents BackupProcessExcecution progress event argument.
    /// </summary>
    public class BackupProcessProgressArgs :AsyncServiceProgressArgs
    {
        /// <summary>
        /// Creates a new instance of BackupProcessProgressArgs.
        /// </summary>
        /// <param name="progressPercentage">An Integer representing the progress percentage.</param>
        /// <param name="handle">The unique id for the execution.</param>
        public BackupProcessProgressArgs(int progressPercentage, ServiceHandle handle)
            : base(progressPercentage, handle)
        {
        }
    }
}
