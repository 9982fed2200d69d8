using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using Exception = System.Exception;

namespace RGAMBackupTool.Events
{
    /// <summary>
    /// Extends the AsyncServiceCompletedArgs with a boolean "Result" property.
    /// </summary>
    public class RestoreProcessCompletedArgs : AsyncServiceCompletedArgs
    {
        /// <summary>
        /// Holds the raw outcome; only exposed after the base class has checked for an error.
        /// </summary>
        private readonly bool _result;

        /// <summary>
        /// Creates a new instance of RestoreProcessCompletedArgs.
        /// </summary>
        /// <param name="error">Indicates if an error occurred, if so then a QiagenException is passed on.</param>
        /// <param name="canceled">Indicates if the execution was canceled, if so then set the "Canceled" property to true.</param>
        /// <param name="handle">The handle to uniquely identify the execution.</param>
        /// <param name="result">The return value from the execution.</param>
        public RestoreProcessCompletedArgs(QiagenException error, bool canceled, ServiceHandle handle, bool result) : base(error, canceled, handle)
        {
            // Stored even when an error is passed, but the Result getter never returns it in that
            // case.
            _result = result;
        }

        /// <summary>
        /// Gets the result of the execution.
        /// </summary>
        /// <value>The result.</value>
        /// <exception cref="Exception">Exception raised if the execution was not successful.</exception>
        public bool Result
        {
            get
            {
                // Rethrows the recorded error first, so reading Result on a failed run throws
                // instead of returning false.
                RaiseExceptionIfNecessary();
                return _result;
            }
        }
    }
}
