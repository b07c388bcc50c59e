/*
 * Sends a ping and a companies request to paths under the base URL held in CustomContext. The base
 * URL is read again on each call, so it must be stored before either method runs. Both calls allow
 * any status and pass the response through FlurlHelper, which turns a status of 300 or above into
 * an exception.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
using Belnolio.Figurator.Libs.Shared.Features.Application.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Company.Models;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Application.Providers
{
    /// <summary>
    /// Reachability check and the list of ERP companies.
    /// </summary>
    public class ApplicationProvider : IApplicationProvider
    {
        /// <summary>
        /// Completes without a value for any status below 300. A 404 throws NotFoundException.
        /// </summary>
        public async Task PingAsync()
        {
            // Only the status is checked; a ping has no body to read.
            await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(UrlConstants.API_PREFIX, UrlConstants.APPLICATION_PING)
                .AllowAnyHttpStatus()
                .GetAsync()
                .HandleFlurlResponseExceptions();
        }

        public async Task<List<BelnolioErpCompany>> GetCompaniesAsync()
        {
            var response = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(UrlConstants.API_PREFIX, UrlConstants.APPLICATION_COMPANIES)
                .AllowAnyHttpStatus()
                .GetAsync()
                .HandleFlurlResponseExceptions();

            // This line is reached only after the status check passes, so the body is parsed as
            // JSON only for a success status.
            return await response.GetJsonAsync<List<BelnolioErpCompany>>();
        }
    }
}
