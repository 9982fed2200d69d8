namespace RGAMBackupTool.ToolUtility.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Foundation.Exceptions;
    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    /// Indicates the XML Serialization Service Exception.
    /// </summary>
    /// <seealso cref="Qiagen.ApplicationFramework.Foundation.Exceptions.QiagenException" />
    [Serializable]
    public class XmlSerializationServiceException : QiagenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializationServiceException"/> class.
        /// </summary>
        public XmlSerializationServiceException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializationServiceException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public XmlSerializationServiceException(QiagenMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializationServiceException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public XmlSerializationServiceException(QiagenMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializationServiceException"/> class with serialized data.
        /// </summary>
        /// <param name="serializationInfo">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. Represents this class.</param>
        /// <param name="streamingContext"> S<see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. Represents this class.</param>
        [QiagenExcludeFromCodeCoverage("Excluded from code coverage. Cannot access protected method in unit test.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        protected XmlSerializationServiceException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
