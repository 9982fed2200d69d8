namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    using System;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Services;
    using RGAMBackupTool.ToolUtility.DataTypes;
    using log4net;

    public class LogHelperService : ServiceBase, ILogHelperService
    {
        /// <summary>
        /// The container to resolve types.
        /// </summary>
        private readonly IUnityContainer m_UnityContainer;

        /// <summary>
        /// LogDetailsCheck 
        /// </summary>
        private bool m_LogDetails;

        /// <summary>
        /// Gets or sets a value indicating whether [log detailed logging].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [log detailed logging]; otherwise, <c>false</c>.
        /// </value>
        public bool LogDetailsCheck
        {
            get
            {
                return this.m_LogDetails;
            }

            set
            {
                this.m_LogDetails = value;
            }
        }

        public LogHelperService(IEventAggregator eventAggregator,
                                IQiagenLoggerFacade logger,
                                IUnityContainer container)
            : base(eventAggregator, logger)
        {            
            this.m_UnityContainer = container;
        }
        
        /// <summary>
        /// log the info message to Log file
        /// </summary>
        /// <param name="loggerName">name of the application class</param>
        /// <param name="message">Message to be logged</param>
        public void LogInfo(string loggerName, object message)
        {
            ILog logger = log4net.LogManager.GetLogger(loggerName);
            logger.Info(message);
        }

        /// <summary>
        /// log the error message to Log file
        /// </summary>
        /// <param name="loggerName">name of the application class</param>
        /// <param name="message">Message to be logged</param>
        public void LogError(string loggerName, object message)
        {
            ILog logger = log4net.LogManager.GetLogger(loggerName);
            logger.Error(message);
        }

        

        /// <summary>
        /// log the error message to Log file
        /// </summary>
        /// <param name="loggerName">name of the application class</param>
        /// <param name="message">Message to be logged</param>
        /// <param name="exception">Exception to be logged</param>
        public void LogError(string loggerName, object message, Exception exception)
        {
            ILog logger = log4net.LogManager.GetLogger(loggerName);
            logger.Error(message, exception);
        }
        
        /// <summary>
        /// Log the aggregate errors
        /// </summary>
        /// <param name="loggerName">Name of the application Class</param>
        /// <param name="exception">Exception to be logged</param>
        public void LogAggregateException(string loggerName, AggregateException exception)
        {
            ILog logger = log4net.LogManager.GetLogger(loggerName);
            if (exception != null)
            {
                logger.Error(exception.Message);
                logger.Error(Convert.ToString(exception.StackTrace));

                if (exception.InnerException != null)
                {
                    logger.Error(exception.InnerException.Message);
                }

                if (exception.InnerExceptions != null && exception.InnerExceptions.Count > 0)
                {
                    foreach (var innerException in exception.InnerExceptions)
                    {
                        logger.Error(innerException.Message);
                        logger.Error(Convert.ToString(innerException.StackTrace));

                        if (innerException.InnerException != null)
                        {
                            logger.Error(innerException.InnerException.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// log the details
        /// </summary>
        /// <param name="loggerName">name of the application class</param>
        /// <param name="logType">type of Detail(Info or Error)</param>
        /// <param name="message">Message to be logged</param>
        /// <param name="exception">Exception to be logged</param>
        public void LogDetails(string loggerName, LogType logType, string message, Exception exception)
        {
            ILog logger = log4net.LogManager.GetLogger(loggerName);
            
            if (LogDetailsCheck)
            {
                switch (logType)
                {
                    case LogType.Info:
                        logger.Info(message);
                        break;
                    case LogType.Error:
                        logger.Error(message);
                        if (exception != null)
                        {
                            logger.Error(exception.Message);
                            if (exception.InnerException != null)
                            {
                                logger.Error(exception.InnerException.Message);
                            }
                            logger.Error(Convert.ToString(exception.StackTrace));
                        }
                        break;
                }
            }
        }        
    }
}
