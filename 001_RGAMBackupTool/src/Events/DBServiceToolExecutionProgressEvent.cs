using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Represents the DBService Tool progress event.
    /// </summary>
    public class DBServiceToolExecutionProgressEvent : AsyncServiceProgressEvent<DBServiceToolExecutionProgressArgs> { }
}
