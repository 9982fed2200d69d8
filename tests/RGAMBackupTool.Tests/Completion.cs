using System;
using System.IO;
using System.Threading;
using Microsoft.Practices.Composite.Events;
using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using RGAMBackupTool.Events;
using RGAMBackupTool.Services;
using Unity;

namespace RGAMBackupTool.Tests
{
    /// <summary>
    /// Runs a command of a page and waits until the page has handled the completed event of the
    /// service the command started: the event reaches the page on the service's worker thread, which
    /// ends once every handler is done.
    /// </summary>
    public static class Completion
    {
        public static void Run(IUnityContainer container, System.Windows.Input.ICommand command)
        {
            var events = container.Resolve<IEventAggregator>();
            Thread worker = null;
            using (var completed = new ManualResetEventSlim())
            {
                Action<object> onCompleted = a =>
                {
                    worker = Thread.CurrentThread;
                    completed.Set();
                };
                Action<BackupProcessCompletedArgs> backup = a => onCompleted(a);
                Action<RestoreProcessCompletedArgs> restore = a => onCompleted(a);
                Action<DBServiceToolExecutionCompletedArgs> tool = a => onCompleted(a);
                events.GetEvent<BackupProcessCompletedEvent>().Subscribe(backup);
                events.GetEvent<RestoreProcessCompletedEvent>().Subscribe(restore);
                events.GetEvent<DBServiceToolExecutionCompletedEvent>().Subscribe(tool);
                try
                {
                    command.Execute(null);
                    if (!completed.Wait(TimeSpan.FromSeconds(60)) || !worker.Join(TimeSpan.FromSeconds(60)))
                    {
                        throw new TimeoutException("The service did not complete in time.");
                    }
                }
                finally
                {
                    events.GetEvent<BackupProcessCompletedEvent>().Unsubscribe(backup);
                    events.GetEvent<RestoreProcessCompletedEvent>().Unsubscribe(restore);
                    events.GetEvent<DBServiceToolExecutionCompletedEvent>().Unsubscribe(tool);
                }
            }
        }
    
        /// <summary>
        /// Runs the database service tool through the program's execution service as the pages
        /// start it, the tool beside the program, and returns what the service reports.
        /// </summary>
        public static DBServiceToolExecutionCompletedArgs RunTool(IUnityContainer container, DBServiceToolExecutionPayload payload)
        {
            payload.DBServiceToolExePath = Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), RGAMBackupTool.ToolUtility.Resources.Labels.DBServiceToolFileName);
            DBServiceToolExecutionCompletedArgs result = null;
            Action<DBServiceToolExecutionCompletedArgs> collect = a => result = a;
            var completed = container.Resolve<IEventAggregator>().GetEvent<DBServiceToolExecutionCompletedEvent>();
            completed.Subscribe(collect);
            try
            {
                container.Resolve<IDBServiceToolExecutionService>().CreateAsync(new ServiceHandle(), payload);
                if (!SpinWait.SpinUntil(() => result != null, TimeSpan.FromSeconds(60)))
                {
                    throw new TimeoutException("The database service tool did not complete in time.");
                }
            }
            finally
            {
                completed.Unsubscribe(collect);
            }

            return result;
        }
    }
}
