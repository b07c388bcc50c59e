/*
 * Fetches all currencies from services/Currency/currencies under the CustomContext base URL and
 * returns the Currencies list of the parsed EntityObjectContainer. The Currency model used comes
 * from the Communication models namespace.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Providers
{
    public class CurrencyProvider : ICurrencyProvider
    {
        private static readonly string CurrencyUrlSuffix = Url.Combine("services", "Currency");

        public async Task<List<Currency>> ListAsync()
        {
            var containerOuterWrapper = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CurrencyUrlSuffix, "currencies")
                .GetJsonAsync<EntityObjectContainer>();

            // By default Flurl throws on a non-success status before this point, so only a parsed
            // container reaches this line.
            return containerOuterWrapper.Currencies;
        }
    }
}
