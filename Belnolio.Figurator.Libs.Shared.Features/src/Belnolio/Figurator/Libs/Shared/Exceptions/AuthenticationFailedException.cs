/*
 * Exception for failed authentication with four constructors: empty, message, message with an
 * inner cause, and a protected one that rebuilds the exception from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Belnolio.Figurator.Libs.Shared.Exceptions
{
    public class AuthenticationFailedException : Exception
    {
        public AuthenticationFailedException()
        {
        }

        public AuthenticationFailedException(string message) : base(message)
        {
        }

        public AuthenticationFailedException(string message, Exception inner) : base(message, inner)
        {
        }

        protected AuthenticationFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
