namespace RGAMBackupTool.Services
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using Qiagen.ApplicationFramework.Foundation.AsyncServices;
    using Qiagen.ApplicationFramework.Foundation.Exceptions;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
    using RGAMBackupTool.Events;
    using RGAMBackupTool.ObjectModel;
    using static RGAMBackupTool.Resources.ErrorMessages;
    using RGAMBackupTool.ToolUtility.DataTypes;
    using RGAMBackupTool.ToolUtility.Exceptions;
    using RGAMBackupTool.ToolUtility.Services.Helper;
    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    /// Restore process service class for asynchronous restore process service
    /// </summary>
    public class RestoreProcessService : AsyncServiceBase, IRestoreProcessService
    {
        #region Private Fields

        private readonly IUnityContainer _unityContainerObj;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreProcessService" /> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="container">The container.</param>
        public RestoreProcessService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger, IDispatcher dispatcher, IUnityContainer container)
            : base(eventAggregator, logger, dispatcher)
        {
            this._unityContainerObj = container;
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Function to Start service
        /// </summary>
        /// <param name="handle">Reference to service handle</param>
        /// <param name="taskInformation">list of property values needed for restore process</param>
        public void StartService(ServiceHandle handle, RestoreTaskInformation taskInformation)
        {
            // Start the Service from here and pass data.
            this.StartThread(handle, taskInformation);
        }

        /// <summary>
        /// Gets a value indicating whether IsBusy.
        /// </summary>
        protected override bool IsBusy
        {
            get
            {
                // Always false, so the base class never sees this service as busy; a new
                // StartService call is not blocked while a check is still running.
                return false;
            }
        }

        /// <summary>
        /// Creates the worker thread.
        /// </summary>
        /// <param name="handle">reference of the service handle.</param>
        /// <returns>Worker thread object implementation.</returns>
        protected override IWorkerThread CreateWorkerThread(ServiceHandle handle)
        {
            // Each worker gets the same container, so it resolves its own ISqlConnectionService
            // when it runs rather than at construction.
            return new RestoreProcessWorker("Restore Process Service", handle, this.EventAggregator, this.Dispatcher, this.Logger, this._unityContainerObj);
        }
     
        #endregion

        #region Worker

        /// <summary>
        /// Restore Process Worker inner class for restore process
        /// </summary>
        private class RestoreProcessWorker : WorkerThreadBase<RestoreProcessCompletedEvent, RestoreProcessCompletedArgs, RestoreProcessProgressEvent, RestoreProcessProgressArgs>
        {
            #region Private fields

            private readonly IUnityContainer _unityContainerObj;

            #endregion
           
            #region Constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="RestoreProcessWorker" /> class.
            /// </summary>
            /// <param name="name">The name.</param>
            /// <param name="handle">The service handle.</param>
            /// <param name="eventAggregator">The event aggregator.</param>
            /// <param name="dispatcher">The dispatcher.</param>
            /// <param name="logger">The logger.</param>
            /// <param name="container">The Unity cotainer.</param>
            public RestoreProcessWorker(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher, IQiagenLoggerFacade logger, IUnityContainer container)
                : base(name, handle, eventAggregator, dispatcher, logger)
            {
                this._unityContainerObj = container;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// method to do the worker thread functionality.
            /// </summary>
            /// <param name="data">data which needs to be sent to the thread method</param>
            public override void DoWork(object data)
            {
                // A null or non-RestoreTaskInformation payload gives null here, and the property
                // reads in CheckDatabaseConnectionAndAdminRights then throw.
                RestoreTaskInformation taskInformation = data as RestoreTaskInformation;

                try
                {
                    // The completed event with success true is sent only if both checks return
                    // without throwing.
                    CheckDatabaseConnectionAndAdminRights(taskInformation);

                    this.SendCompletedEvent(new RestoreProcessCompletedArgs(null, this.ShouldStop(), this.Handle, true));
                }
                catch (DatabaseServiceToolException dbTestConEx)
                {
                    // Only DatabaseServiceToolException is turned into a test-connection error
                    // message; any other exception leaves DoWork and goes through
                    // CreateExceptionArguments.
                    QiagenMessage message = new QiagenMessage(MessageKeys.Backup_TestConnection_ErrorMessage, dbTestConEx.MessageWrapper);
                    QiagenException exception = new QiagenException(message);
                    this.SendCompletedEvent(new RestoreProcessCompletedArgs(exception, this.ShouldStop(), this.Handle, false));
                }
            }

            /// <summary>
            /// Method to check Database connection and Admin rights
            /// </summary>
            /// <param name="taskInformation">Task information details</param>
            private void CheckDatabaseConnectionAndAdminRights(RestoreTaskInformation taskInformation)
            {
                // Resolved on every run, so the container's registration decides whether this
                // instance is shared.
                ISqlConnectionService sqlConnectionService = this._unityContainerObj.Resolve<ISqlConnectionService>();
                // The connection is checked first, so an unreachable instance fails before any
                // rights lookup is tried.
                sqlConnectionService.CheckDatabaseConnection(taskInformation.DBInstanceName, string.Empty, taskInformation.DBUserName, taskInformation.DBPassword, DatabaseToolServiceMode.Restore);
                // Runs only after the connection check passes; a refusal is expected to come back
                // as an exception, since nothing here reads a result.
                sqlConnectionService.CheckIfUserIsAllowedToRestore(taskInformation.DBInstanceName, taskInformation.DBUserName, taskInformation.DBPassword, taskInformation.AdminUserName, taskInformation.AdminPassword);
            }

            /// <summary>
            /// The args carry the original exception, with its message in the test-connection error
            /// message, and a stop flag of false.
            /// </summary>
            protected override RestoreProcessCompletedArgs CreateExceptionArguments(Exception ex)
            {
                QiagenMessage message = new QiagenMessage(MessageKeys.Backup_TestConnection_ErrorMessage, ex.Message);
                return new RestoreProcessCompletedArgs(new QiagenException(message, ex), false, this.Handle, false);
            }

            #endregion
        }

        #endregion
    }
}
