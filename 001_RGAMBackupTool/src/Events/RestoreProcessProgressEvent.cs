using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// This event is raised when the execution reports a status.
    /// </summary>
    public class RestoreProcessProgressEvent : AsyncServiceProgressEvent<RestoreProcessProgressArgs> { }
}
