using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Represents the DBService Tool progress argument event that contains data representing the progress status.
    /// </summary>
    public class DBServiceToolExecutionProgressArgs :AsyncServiceProgressArgs
    {
        /// <summary>
        /// Creates the instance of DBServiceToolExecutionProgressArgs
        /// </summary>
        /// <param name="progressPercentage">Percentage value representing the progress</param>
        /// <param name="handle">Unique identifier associated with each excecution</param>
        public DBServiceToolExecutionProgressArgs(int progressPercentage, ServiceHandle handle) : base(progressPercentage, handle)
        {
        }
    }
}
