/*
 * Exception type that UploadJob throws when the server cannot be reached, wrapping the original
 * AggregateException; the four constructors follow the usual exception pattern, including the
 * serialization constructor that goes with [Serializable].
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.MultiTrans.Integration.Jobs.Exceptions
{
    [Serializable]
    public class MultiTransUploadJobException : Exception
    {
        public MultiTransUploadJobException()
        {
        }

        public MultiTransUploadJobException(string message) : base(message)
        {
        }

        public MultiTransUploadJobException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected MultiTransUploadJobException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
