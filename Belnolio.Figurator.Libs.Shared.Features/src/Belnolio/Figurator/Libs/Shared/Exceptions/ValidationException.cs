/*
 * Exception that takes only a message, since no constructor accepts an inner exception.
 */
using System;

namespace Belnolio.Figurator.Libs.Shared.Exceptions
{
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message)
        {
        }
    }
}
