/*
 * Fetches the list of countries from the country service under the configured BaseUrl and returns
 * the Countries list taken from the JSON container.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;
using System.Collections.Generic;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Providers
{
    public class CountryProvider : ICountryProvider
    {
        /// <summary>
        /// The url suffix used to access the country-service
        /// </summary>
        private static readonly string CountryUrlSuffix = Url.Combine("services", "Country");

        /// <inheritdoc />
        public async Task<List<Country>> ListAsync()
        {
            // BaseUrl is read from CustomContext on every call, then the "services/Country" suffix
            // and "Countries" are appended. A failing status is left to Flurl's own error
            // handling.
            EntityObjectContainer container =
                await CustomContext.Get<string>("BaseUrl").AppendPathSegments(CountryUrlSuffix, "Countries")
                    .GetJsonAsync<EntityObjectContainer>();

            // Only the Countries member of the container is returned, and any other members are
            // ignored.
            return container.Countries;
        }
    }
}
