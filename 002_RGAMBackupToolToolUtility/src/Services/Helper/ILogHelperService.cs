/*
 * Logging contract keyed by a logger name, with object messages. Errors may carry an exception,
 * and aggregate exceptions have their own method. LogDetails takes an explicit LogType, next to
 * the settable LogDetailsCheck flag.
 */
using System;
using RGAMBackupTool.ToolUtility.DataTypes;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// interface for log helper service.
    /// </summary>
    public interface ILogHelperService
    {
        #region Properties

        bool LogDetailsCheck { get; set; }

        #endregion Properties

        #region Methods

        void LogInfo(string loggerName, object message);

        void LogError(string loggerName, object message);

        void LogError(string loggerName, object message, Exception exception);

        void LogAggregateException(string loggerName, AggregateException exception);

        void LogDetails(string loggerName, LogType logType, string message, Exception exception);

        #endregion Methods
    }
}
