/*
 * Fetches all languages from services/Language/languages under the CustomContext base URL and
 * returns the Languages list of the parsed EntityObjectContainer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;
namespace Belnolio.Figurator.Libs.Sdk.Features.General.Region.Providers
{
    public class LanguageProvider : ILanguageProvider
    {
        private static readonly string LanguageUrlSuffix = Url.Combine("services", "Language");

        public async Task<List<Language>> ListAsync()
        {
            var containerOuterWrapper = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(LanguageUrlSuffix, "languages")
                .GetJsonAsync<EntityObjectContainer>();

            // By default Flurl throws on a non-success status before this point, so only a parsed
            // container reaches this line.
            return containerOuterWrapper.Languages;
        }
    }
}
