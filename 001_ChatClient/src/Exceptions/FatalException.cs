/*
 * Exception type for errors treated as fatal; both constructors only pass the message and any
 * inner exception to the base Exception.
 */
using System;

namespace Bellanex.ChatClient.Exceptions
{
    public class FatalException : Exception
    {
        public FatalException(string message)
            : base(message)
        { }

        public FatalException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
