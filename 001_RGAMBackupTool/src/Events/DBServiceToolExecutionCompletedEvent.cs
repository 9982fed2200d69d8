using Qiagen.ApplicationFramework.Foundation.AsyncServices;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Represents the DBService Tool execution completed event.
    /// </summary>
    public class DBServiceToolExecutionCompletedEvent : AsyncServiceCompletedEvent<DBServiceToolExecutionCompletedArgs> { }
}
