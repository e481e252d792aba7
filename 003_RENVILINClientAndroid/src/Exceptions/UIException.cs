/*
 * Serializable exception type for user-interface errors, with the standard four constructors,
 * including ones taking a cause and serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Bellanex.Client.AndroidClient.Exceptions
{
    [Serializable]
    public class UIException : Exception
    {
        public UIException()
        {
        }

        public UIException(string message) : base(message)
        {
        }

        public UIException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, as the Serializable attribute expects.
        /// </summary>
        protected UIException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }
    }
}
