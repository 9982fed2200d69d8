using System;
using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using Qiagen.ApplicationFramework.Foundation.Exceptions;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Represents the DBService execution completed argument event that contains data representing the completed status.
    /// </summary>
    public class DBServiceToolExecutionCompletedArgs : AsyncServiceCompletedArgs
    {
        /// <summary>
        /// Set only by the constructor that takes a success flag; read through Success, which first
        /// rethrows any stored error.
        /// </summary>
        private readonly bool _success;
        /// <summary>
        /// Stays null when the instance is built with the first constructor, so readers must handle
        /// a missing start time.
        /// </summary>
        private readonly DateTime? _startTimeOfProcess;
        
        /// <summary>
        /// Creates the instance of DBServiceToolExcecutionCompletedArgs
        /// </summary>
        /// param name="error">Error raised during excecution</param>
        /// param name="canceled">Excecution cancelled</param>
        /// param name="handle">Excecution handle</param>
        /// param name="success">Excecution successful or not</param>
        public DBServiceToolExecutionCompletedArgs(QiagenException error, bool canceled, ServiceHandle handle, bool success) : base(error, canceled, handle)
        {
            // The start time is left null here; callers that chain a dump and a restore should use
            // the other constructor.
            _success = success;
        }
        
        /// <summary>
        /// Creates the instance of DBServiceToolExcecutionCompletedArgs
        /// </summary>
        /// param name="error">Error raised during excecution</param>
        /// param name="canceled">Excecution cancelled</param>
        /// param name="handle">Excecution handle</param>
        /// <param name="startTimeOfProcess">Start time of tool excecution</param>
        /// param name="success">Excecution successful or not</param>
        public DBServiceToolExecutionCompletedArgs(QiagenException error, bool canceled, ServiceHandle handle, DateTime startTimeOfProcess, bool success) : base(error, canceled, handle)
        {
            _success = success;
            // The DateTime is wrapped into the nullable field, so a value passed here is never
            // null when read back.
            _startTimeOfProcess = startTimeOfProcess;
        }

        /// <summary>
        /// Gets the result of the excecution.
        /// </summary>
        /// <value>The result.</value>
        /// <exception cref="Exception">Exception raised if the excecution was not successful.</exception>
        public bool Success
        {
            get
            {
                // Throws the stored error before the flag is returned, so a false result is only
                // seen when no exception was recorded.
                RaiseExceptionIfNecessary();
                return _success;
            }
        }
        
        /// <summary>
        /// Gets the start time which was taken when the process of DBServiceToolExcecution Started
        /// This will be used when Dump and Restore has to be done in one go.
        /// </summary>
        /// <value>The startTimeOfProcess.</value>
        /// <exception cref="Exception">Exception raised if the excecution was not successful.</exception>
        public DateTime? StartTimeOfProcess
        {
            get
            {
                // The same error check guards the start time, so a caller cannot read it from a
                // failed run without catching the exception first.
                RaiseExceptionIfNecessary();
                return _startTimeOfProcess;
            }
        }
    }
}
