using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Represents RestoreProcessExcecution progress event argument.
    /// </summary>
    public class RestoreProcessProgressArgs : AsyncServiceProgressArgs
    {
        /// <summary>
        /// Creates a new instance of RestoreProcessProgressArgs.
        /// </summary>
        /// <param name="progressPercentage">An Integer representing the progress percentage.</param>
        /// <param name="handle">The unique id for the execution.</param>
        public RestoreProcessProgressArgs(int progressPercentage, ServiceHandle handle)
            : base(progressPercentage, handle)
        {
        }
    }
}
