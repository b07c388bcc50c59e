/*
 * Declares one asynchronous operation that turns an AuthenticationRequest into an
 * AuthenticationResponse.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces
{
    public interface IAuthenticationProvider
    {
        Task<AuthenticationResponse> AuthenticateAsync(AuthenticationRequest request);
    }
}
