using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Services
{
    /// <summary>
    /// Service interface to provide to support create and cancel the DBServiceTool execution
    /// </summary>
    public interface IDBServiceToolExecutionService
    {
        /// <summary>
        /// Create the DBServiceTool execution asynchronously
        /// </summary>
        /// <param name="handle">DBServiceTool service handle</param>
        /// <param name="payload">The information required to launch DBServiceTool</param>
        void CreateAsync(ServiceHandle handle, DBServiceToolExecutionPayload payload);

        /// <summary>
        /// Cancel the DBServiceTool execution
        /// </summary>
        /// <param name="handle">DBServiceTool service handle</param>
        void CancelAsync(ServiceHandle handle);
    }
}
