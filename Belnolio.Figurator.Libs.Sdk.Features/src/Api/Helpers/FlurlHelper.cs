using System;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Exceptions;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers
{
    /// <summary>
    /// Maps status codes to exceptions for calls made with AllowAnyHttpStatus. Below 300 the
    /// response is returned as is. 404 becomes NotFoundException. Any other status throws with the
    /// response body as its message.
    /// </summary>
    public static class FlurlHelper
    {
        public static async Task<IFlurlResponse> HandleFlurlResponseExceptions(this IFlurlResponse flurlResponse)
        {
            if (flurlResponse.StatusCode < 300)
            {
                return flurlResponse;
            }
            else if (flurlResponse.StatusCode == 404)
            {
                throw new NotFoundException("The entity was not found");
            }
            else
            {
                throw new Exception(await flurlResponse.GetStringAsync());
            }
        }

        /// <summary>
        /// Lets the check be chained straight after GetAsync or PostJsonAsync.
        /// </summary>
        public static async Task<IFlurlResponse> HandleFlurlResponseExceptions(this Task<IFlurlResponse> flurlResponse)
        {
            return await HandleFlurlResponseExceptions(await flurlResponse);
        }
    }
}
