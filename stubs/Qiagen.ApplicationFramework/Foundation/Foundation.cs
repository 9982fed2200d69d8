// Stand-in for the framework's foundation (Qiagen.ApplicationFramework.Foundation.*): exceptions that
// carry a message, the code coverage attribute, the observable model base, the logger facade and
// the service base class.
namespace Qiagen.ApplicationFramework.Foundation.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using Qiagen.ApplicationFramework.Internationalization;

    [Serializable]
    public class QiagenException : Exception
    {
        public QiagenException()
        {
        }

        public QiagenException(QiagenMessageBase message)
            : this(message, null)
        {
        }

        public QiagenException(QiagenMessageBase message, Exception innerException)
            : base(message == null ? null : message.Text, innerException)
        {
            this.MessageWrapper = message;
        }

        protected QiagenException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>The message the exception was raised with.</summary>
        public QiagenMessageBase MessageWrapper { get; private set; }
    }
}

namespace Qiagen.ApplicationFramework.Foundation.CustomAttributes
{
    using System;

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class QiagenExcludeFromCodeCoverageAttribute : Attribute
    {
        public QiagenExcludeFromCodeCoverageAttribute(string justification)
        {
            this.Justification = justification;
        }

        public string Justification { get; private set; }

        public string ApprovedBy { get; set; }

        public string ApprovedOn { get; set; }
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Microsoft.Practices.EnterpriseLibrary.Validation;

    /// <summary>
    /// A model that tells of its property changes and keeps the validation results that validators
    /// hand it, one set per validator.
    /// </summary>
    [Serializable]
    public abstract class ObjectModelBase : INotifyPropertyChanged
    {
        [NonSerialized]
        private Dictionary<object, ValidationResults> externalResults;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Keeps the results of the given validator; null removes them.</summary>
        public void SetExternalValidationResult(object validator, ValidationResults results)
        {
            if (this.externalResults == null)
            {
                this.externalResults = new Dictionary<object, ValidationResults>();
            }

            if (results == null)
            {
                this.externalResults.Remove(validator);
            }
            else
            {
                this.externalResults[validator] = results;
            }
        }

        /// <summary>All results the validators have handed this model.</summary>
        public ValidationResults Validate()
        {
            var all = new ValidationResults();
            if (this.externalResults != null)
            {
                foreach (var results in this.externalResults.Values)
                {
                    all.AddAllResults(results);
                }
            }

            return all;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Model
{
    /// <summary>Base of the program's input validators.</summary>
    public abstract class ValidationBase
    {
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Logging
{
    /// <summary>The framework's logger; the program logs through log4net itself.</summary>
    public interface IQiagenLoggerFacade
    {
    }

    public class QiagenLoggerFacade : IQiagenLoggerFacade
    {
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Services
{
    using Microsoft.Practices.Composite.Events;
    using Qiagen.ApplicationFramework.Foundation.Logging;

    public abstract class ServiceBase
    {
        protected ServiceBase(IEventAggregator eventAggregator, IQiagenLoggerFacade logger)
        {
            this.EventAggregator = eventAggregator;
            this.Logger = logger;
        }

        protected IEventAggregator EventAggregator { get; private set; }

        protected IQiagenLoggerFacade Logger { get; private set; }
    }
}
