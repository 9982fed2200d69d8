using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// This event is raised when the execution completes.
    /// </summary>
    public class BackupProcessCompletedEvent : AsyncServiceCompletedEvent<BackupProcessCompletedArgs> { }
}
