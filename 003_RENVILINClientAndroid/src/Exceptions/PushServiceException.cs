/*
 * Exception type for push service failures that requires a non-null message.
 */
using System;
using JetBrains.Annotations;

namespace Bellanex.Client.AndroidClient.Exceptions
{
    public class PushServiceException : Exception
    {
        public PushServiceException([NotNull] string message) : base(message)
        {
        }
    }
}
