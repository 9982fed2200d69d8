namespace RGAMBackupTool.Services
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.Composite.Events;
    using Qiagen.ApplicationFramework.Foundation.AsyncServices;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Foundation.Exceptions;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
    using Qiagen.ApplicationFramework.Internationalization;
    using RGAMBackupTool.Events;
    using RGAMBackupTool.ToolUtility.DataTypes;

    /// <summary>
    /// Database tool execution service.
    /// </summary>
    public class DBServiceToolExecutionService : AsyncServiceBase, IDBServiceToolExecutionService
    {
        /// <summary>
        /// The logger instance, which can be used for logging.
        /// </summary>
        private readonly IQiagenLoggerFacade log;

        /// <summary>
        /// Initializes a new instance of the <see cref="DBServiceToolExecutionService" /> class.
        /// </summary>
        /// <param name="eventAggregator">EventAggregator instance to be used.</param>
        /// <param name="logger">An instance of the QiagenLoggerFacade.</param>
        /// <param name="dispatcher">An instance of the <see cref="IDispatcher"/> UI thread dispatcher.</param>
        public DBServiceToolExecutionService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger, IDispatcher dispatcher)
            : base(eventAggregator, logger, dispatcher)
        {
            this.log = logger;
        }

        /// <summary>
        /// Create the IWorkerThread
        /// </summary>
        /// <param name="handle">The ServiceHandle.</param>
        /// <returns>Create the IWorkerThread</returns>
        protected override IWorkerThread CreateWorkerThread(ServiceHandle handle)
        {
            // Each call creates a new worker, so every ServiceHandle gets its own process and its
            // own completion event.
            return new DBServiceToolExecutionWorker("BackupToolExecution", handle, base.EventAggregator, base.Dispatcher, this.log);
        }

        /// <summary>
        /// Gets a value indicating whether some worker thread is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if some worker thread is busy;otherwise <c>false</c>.
        /// </value>
        protected override bool IsBusy
        {
            // Always false, so the base class never refuses to start a new run while another one
            // is still going.
            get { return false; }
        }

        /// <summary>
        /// Create an IWorkerThread and run it.
        /// </summary>
        /// <param name="handle">The ServiceHandler for the thread.</param>
        /// <param name="payload">The Data.</param>
        public void CreateAsync(ServiceHandle handle, DBServiceToolExecutionPayload payload)
        {
            this.StartThread(handle, payload);
        }

        /// <summary>
        /// Cancel the currently running task.
        /// </summary>
        /// <param name="handle">The ServiceHandle,exceptions are thrown if the handle does not belong to a thread."/&gt;.</param>
        public void CancelAsync(ServiceHandle handle)
        {
            this.StopThread(handle);
        }

        /// <summary>
        /// DBServiceToolExecutionWorker : WorkerThreadBase
        /// </summary>
        private class DBServiceToolExecutionWorker : WorkerThreadBase<DBServiceToolExecutionCompletedEvent, DBServiceToolExecutionCompletedArgs, DBServiceToolExecutionProgressEvent, DBServiceToolExecutionProgressArgs>
        {
            /// <summary>
            /// The tool mode.
            /// </summary>
            private DatabaseToolServiceMode toolMode;

            /// <summary>
            /// Initializes a new instance of the <see cref="DBServiceToolExecutionWorker" /> class.
            /// </summary>
            /// <param name="name">The name of the worker thread for debug purposes.</param>
            /// <param name="handle">The handler for the worker thread.</param>
            /// <param name="eventAggregator">EventAggregator instance to be used.</param>
            /// <param name="dispatcher">An instance of the <see cref="IDispatcher"/> UI thread dispatcher.</param>
            /// <param name="logger">An instance of the QiagenLoggerFacade.</param>
            public DBServiceToolExecutionWorker(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher, IQiagenLoggerFacade logger)
                : base(name, handle, eventAggregator, dispatcher, logger)
            {
            }

            /// <summary>
            /// Maps an update operation of a DBServiceToolExecutionPayload via Payload.DoWork().
            /// </summary>
            /// <param name="data">The data for the execution.</param>
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "I want to catch a general exception because multiple types can occur.")]
            public override void DoWork(object data)
            {
                // The payload must be a DBServiceToolExecutionPayload. Any other type, or null,
                // makes the next line throw outside the try block, so no completed event is sent.
                DBServiceToolExecutionPayload payload = data as DBServiceToolExecutionPayload;
                // Kept in a field so that the exception helpers can choose the backup or restore
                // message.
                this.toolMode = payload.ToolMode;
                DateTime startTimeOfProcess = DateTime.Now;
                try
                {
                    using (Process p = new Process())
                    {
                        p.StartInfo.FileName = payload.DBServiceToolExePath;
                        // In backup mode the whole argument string is wrapped in quotes, so a
                        // value with spaces reaches the tool as one argument. Restore arguments
                        // are passed unchanged.
                        p.StartInfo.Arguments = payload.ToolMode == DatabaseToolServiceMode.Backup ? "\"" + payload.Arguments + "\"" : p.StartInfo.Arguments = payload.Arguments; // by using additional quotes, we handle spaces inside our arguments at the end.
                        p.StartInfo.CreateNoWindow = true;
                        p.Start();

                        // Polls once per second so that a cancel request is seen within about a
                        // second, instead of blocking until the tool exits.
                        while (!this.ShouldStop() && !p.WaitForExit(1000))
                        {
                        }

                        // If the process exits at the same moment cancel is requested, control
                        // falls to the exit-code branch, so a finished tool is reported by its
                        // exit code and not as killed.
                        if (this.ShouldStop() && !p.HasExited)
                        {
                            p.Kill();
                            // A cancelled run reports failure with the cancelled flag set and no
                            // exception.
                            this.SendCompletedEvent(new DBServiceToolExecutionCompletedArgs(null, this.ShouldStop(), this.Handle, startTimeOfProcess, false));
                        }
                        else if (p.HasExited)
                        {
                            // Only exit code 0 counts as success. Any other code is reported as
                            // failed, with the cancelled flag showing whether a stop was
                            // requested.
                            if (p.ExitCode == 0)
                            {
                                this.SendCompletedEvent(new DBServiceToolExecutionCompletedArgs(null, this.ShouldStop(), this.Handle, startTimeOfProcess, true));
                            }
                            else
                            {
                                // other exit codes means: failed or cancelled.
                                this.SendCompletedEvent(new DBServiceToolExecutionCompletedArgs(null, this.ShouldStop(), this.Handle, startTimeOfProcess, false));
                            }
                        }
                    }
                }
                catch (Win32Exception ex)
                {
                    // Raised by Start when the executable cannot be found or launched. It is
                    // reported the same way as any other exception.
                    this.SendCompletedEvent(this.CreateExceptionArguments(ex, startTimeOfProcess));
                }
                catch (Exception exception)
                {
                    this.SendCompletedEvent(this.CreateExceptionArguments(exception, startTimeOfProcess));
                }
            }

            /// <summary>
            /// Creates the exception arguments.
            /// </summary>
            /// <param name="ex">The exception.</param>
            /// <param name="startTimeOfProcess">The start time of process.</param>
            /// <returns>
            /// Exception arguments.
            /// </returns>
            private DBServiceToolExecutionCompletedArgs CreateExceptionArguments(Exception ex, DateTime startTimeOfProcess)
            {
                QiagenMessage message = null;
                if (this.toolMode == DatabaseToolServiceMode.Backup)
                {
                    // The exception message is placed inside the localized failure text so the
                    // user sees the cause.
                    message = new QiagenMessage(Resources.ErrorMessages.MessageKeys.RGAMBackupTool_BackupFailed_WithReason, ex.Message);
                }
                else
                {
                    message = new QiagenMessage(Resources.ErrorMessages.MessageKeys.RGAMBackupTool_RestoreFailed_WithReason, ex.Message);
                }

                // Exceptions are always reported as not cancelled and not successful, with the
                // start time kept for the elapsed-time report.
                return new DBServiceToolExecutionCompletedArgs(new QiagenException(message, ex), false, this.Handle, startTimeOfProcess, false);
            }

            /// <summary>
            /// Creates the exception arguments. Not used, use CreateExceptionArguments(Exception ex, DateTime startTimeOfProcess) instead.
            /// </summary>
            /// <param name="ex">The exception.</param>
            /// <returns>Not relevant, we use other method.</returns>
            [QiagenExcludeFromCodeCoverage("Abstract method had to be defined here, but as an additional parameter is needed, we use CreateExceptionArguments(Exception ex, DateTime startTimeOfProcess).", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
            protected override DBServiceToolExecutionCompletedArgs CreateExceptionArguments(Exception ex)
            {
                // Guards against a null exception, which the overload above does not do.
                string exceptionMessage = ex != null ? ex.Message : string.Empty;
                QiagenMessage message = null;
                if (this.toolMode == DatabaseToolServiceMode.Backup)
                {
                    message = new QiagenMessage(Resources.ErrorMessages.MessageKeys.RGAMBackupTool_BackupFailed_WithReason, exceptionMessage);
                }
                else
                {
                    message = new QiagenMessage(Resources.ErrorMessages.MessageKeys.RGAMBackupTool_RestoreFailed_WithReason, exceptionMessage);
                }

                // This overload has no start time, so it uses the constructor of the completed
                // arguments that takes no start time.
                return new DBServiceToolExecutionCompletedArgs(new QiagenException(message, ex), false, this.Handle, false);
            }
        }
    }
}
