// Stand-in for the framework's asynchronous services (Qiagen.ApplicationFramework.Foundation.AsyncServices):
// a service starts one worker thread per handle; the worker's completed event is published through
// the event aggregator on the dispatcher's thread.
namespace Qiagen.ApplicationFramework.Foundation.AsyncServices
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Qiagen.ApplicationFramework.Foundation.Exceptions;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Services;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;

    /// <summary>Names one run of an asynchronous service.</summary>
    public class ServiceHandle
    {
        private readonly Guid id = Guid.NewGuid();

        public override string ToString()
        {
            return this.id.ToString();
        }
    }

    public interface IWorkerThread
    {
        void Start(object data);

        void Stop();
    }

    public abstract class AsyncServiceBase : ServiceBase
    {
        private readonly Dictionary<ServiceHandle, IWorkerThread> workers = new Dictionary<ServiceHandle, IWorkerThread>();

        protected AsyncServiceBase(IEventAggregator eventAggregator, IQiagenLoggerFacade logger, IDispatcher dispatcher)
            : base(eventAggregator, logger)
        {
            this.Dispatcher = dispatcher;
        }

        protected IDispatcher Dispatcher { get; private set; }

        protected abstract bool IsBusy { get; }

        protected abstract IWorkerThread CreateWorkerThread(ServiceHandle handle);

        protected void StartThread(ServiceHandle handle, object data)
        {
            if (this.IsBusy)
            {
                throw new InvalidOperationException("The service is busy.");
            }

            var worker = this.CreateWorkerThread(handle);
            lock (this.workers)
            {
                this.workers[handle] = worker;
            }

            worker.Start(data);
        }

        protected void StopThread(ServiceHandle handle)
        {
            IWorkerThread worker;
            lock (this.workers)
            {
                if (!this.workers.TryGetValue(handle, out worker))
                {
                    return;
                }
            }

            worker.Stop();
        }
    }

    public abstract class WorkerThreadBase<TCompletedEvent, TCompletedArgs, TProgressEvent, TProgressArgs> : IWorkerThread
        where TCompletedEvent : AsyncServiceCompletedEvent<TCompletedArgs>, new()
        where TCompletedArgs : AsyncServiceCompletedArgs
        where TProgressEvent : AsyncServiceProgressEvent<TProgressArgs>, new()
        where TProgressArgs : AsyncServiceProgressArgs
    {
        private readonly string name;
        private readonly IEventAggregator eventAggregator;
        private readonly IDispatcher dispatcher;
        private volatile bool stopRequested;

        protected WorkerThreadBase(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher, IQiagenLoggerFacade logger)
        {
            this.name = name;
            this.Handle = handle;
            this.eventAggregator = eventAggregator;
            this.dispatcher = dispatcher;
        }

        public ServiceHandle Handle { get; private set; }

        public abstract void DoWork(object data);

        /// <summary>The completed arguments for an exception that DoWork let through.</summary>
        protected abstract TCompletedArgs CreateExceptionArguments(Exception ex);

        public void Start(object data)
        {
            var thread = new Thread(() => this.Run(data)) { Name = this.name, IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            this.stopRequested = true;
        }

        protected bool ShouldStop()
        {
            return this.stopRequested;
        }

        protected void SendCompletedEvent(TCompletedArgs args)
        {
            this.dispatcher.Invoke(() => this.eventAggregator.GetEvent<TCompletedEvent>().Publish(args));
        }

        private void Run(object data)
        {
            try
            {
                this.DoWork(data);
            }
            catch (Exception ex)
            {
                this.SendCompletedEvent(this.CreateExceptionArguments(ex));
            }
        }
    }

    public class AsyncServiceCompletedArgs : EventArgs
    {
        public AsyncServiceCompletedArgs(QiagenException error, bool canceled, ServiceHandle handle)
        {
            this.Error = error;
            this.Canceled = canceled;
            this.Handle = handle;
        }

        public QiagenException Error { get; private set; }

        public bool Canceled { get; private set; }

        public ServiceHandle Handle { get; private set; }

        /// <summary>Throws the error of the run, if it had one.</summary>
        protected void RaiseExceptionIfNecessary()
        {
            if (this.Error != null)
            {
                throw this.Error;
            }
        }
    }

    public class AsyncServiceProgressArgs : EventArgs
    {
        public AsyncServiceProgressArgs(int progressPercentage, ServiceHandle handle)
        {
            this.ProgressPercentage = progressPercentage;
            this.Handle = handle;
        }

        public int ProgressPercentage { get; private set; }

        public ServiceHandle Handle { get; private set; }
    }

    public class AsyncServiceCompletedEvent<TArgs> : CompositePresentationEvent<TArgs>
        where TArgs : AsyncServiceCompletedArgs
    {
    }

    public class AsyncServiceProgressEvent<TArgs> : CompositePresentationEvent<TArgs>
        where TArgs : AsyncServiceProgressArgs
    {
    }
}
