// Stand-in for the framework's collections (Qiagen.ApplicationFramework.Foundation.Utility.Collections):
// observable lists that can take a range of items at once.
namespace Qiagen.ApplicationFramework.Foundation.Utility.Collections
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    public interface IQiagenObservableCollection<T> : IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        void AddRange(IEnumerable<T> items);
    }

    public interface IQiagenObservableList<T> : IQiagenObservableCollection<T>
    {
    }

    public class QiagenObservableCollection<T> : ObservableCollection<T>, IQiagenObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }
    }

    public class QiagenObservableList<T> : QiagenObservableCollection<T>, IQiagenObservableList<T>
    {
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Utility
{
    using System;
    using System.Linq.Expressions;

    public static class PropertyHelper
    {
        /// <summary>The name of the property the expression reads, e.g. p => p.Name gives "Name".</summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> property)
        {
            var body = property.Body;
            var conversion = body as UnaryExpression;
            if (conversion != null)
            {
                body = conversion.Operand;
            }

            return ((MemberExpression)body).Member.Name;
        }
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Utility.Wrappers
{
    using System;
    using System.Threading;

    /// <summary>Runs actions on the thread that owns the user interface.</summary>
    public interface IDispatcher
    {
        void Invoke(Action action);
    }

    /// <summary>
    /// Runs actions through the synchronization context of the thread that created this wrapper: the
    /// UI thread's dispatcher in the program; where a thread has no context, on the calling thread.
    /// </summary>
    public class DispatcherWrapper : IDispatcher
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public void Invoke(Action action)
        {
            if (this.context == null)
            {
                action();
            }
            else
            {
                this.context.Send(state => action(), null);
            }
        }
    }

    /// <summary>The message loop that modal dialogs run in.</summary>
    public interface IComponentDispatcher
    {
    }

    public class ComponentDispatcherWrapper : IComponentDispatcher
    {
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Events
{
    using Microsoft.Practices.Composite.Presentation.Events;

    public class EmptyEventArgument
    {
    }

    public class EventAggregatorEventBase<TPayload> : CompositePresentationEvent<TPayload>
    {
    }
}
