using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Exceptions;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Api.Providers
{
    /// <summary>
    /// Signs in at belnolio/authenticate. The caller stores the returned token in CustomContext,
    /// from where every later call sends it.
    /// </summary>
    public class AuthenticationProvider : IAuthenticationProvider
    {
        public async Task<AuthenticationResponse> AuthenticateAsync(AuthenticationRequest request)
        {
            IFlurlResponse response = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(UrlConstants.API_PREFIX, UrlConstants.AUTHENTICATION)
                .AllowAnyHttpStatus()
                .PostJsonAsync(request);

            // A wrong user, password or company is a failed sign-in, not a general API error.
            if (response.StatusCode == 401)
            {
                throw new AuthenticationFailedException(await response.GetStringAsync());
            }

            var validatedResponse = await response.HandleFlurlResponseExceptions();
            return await validatedResponse.GetJsonAsync<AuthenticationResponse>();
        }
    }
}
