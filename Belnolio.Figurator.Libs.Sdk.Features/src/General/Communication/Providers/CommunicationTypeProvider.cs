/*
 * Fetches every communication type from services/CommunicationType/communicationtypes under the
 * CustomContext base URL. It returns the CommunicationTypes list from the EntityObjectContainer
 * the response is parsed into.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Providers
{
    public class CommunicationTypeProvider : ICommunicationTypeProvider
    {
        private static readonly string CommunicationTypeUrlSuffix = Url.Combine("services", "CommunicationType");

        public async Task<List<CommunicationType>> ListAsync()
        {
            // No query parameters are sent. A non-success status makes GetJsonAsync throw, which
            // is Flurl's default.
            var containerOuterWrapper = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CommunicationTypeUrlSuffix, "communicationtypes")
                .GetJsonAsync<EntityObjectContainer>();

            return containerOuterWrapper.CommunicationTypes;
        }
    }
}
