using System;

namespace Belnolio.Figurator.Libs.Sdk.Features.Api.Exceptions
{
    /// <summary>
    /// Thrown when the API answers 404 for the requested entity.
    /// </summary>
    public class NotFoundException : Exception
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }
}
