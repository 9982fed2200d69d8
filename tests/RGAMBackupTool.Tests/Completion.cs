using System;
using System.Threading;
using Microsoft.Practices.Composite.Events;
using RGAMBackupTool.Events;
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
    }
}
