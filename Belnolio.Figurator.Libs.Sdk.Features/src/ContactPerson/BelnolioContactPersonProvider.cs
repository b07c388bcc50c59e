/*
 * Reads one contact person by id, or a page of them filtered by text, at the base URL from
 * CustomContext plus a fixed suffix. Neither call sets AllowAnyHttpStatus or uses FlurlHelper, so
 * a missing id surfaces as Flurl's error and not as NotFoundException.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;
using Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Models;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.ContactPerson
{
    /// <summary>
    /// Contact persons of the REST API, not the CRM contact persons of the services API.
    /// </summary>
    public class BelnolioContactPersonProvider : IContactPersonProvider
    {
        /// <summary>
        /// Combined once for the type. Both methods append it after the base URL.
        /// </summary>
        private static readonly string ContactUrlSuffix = Url.Combine(UrlConstants.API_PREFIX, UrlConstants.CONTACTS_PREFIX);

        public async Task<BelnolioContactPerson> GetAsync(string id)
        {
            // The id goes in as the last path segment, so id 42 gives the suffix followed by /42.
            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(ContactUrlSuffix, id)
                .GetJsonAsync<BelnolioContactPerson>();
        }

        public async Task<PaginatedResponse<BelnolioContactPerson>> GetListAsync(BelnolioContactPersonListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            var queryParams = new Dictionary<string, dynamic>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query },
            };

            // NullValueHandling.Ignore drops a null query.Query. The query itself must not be
            // null, because its Query property is read without a check.
            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(ContactUrlSuffix)
                .SetQueryParams(queryParams, NullValueHandling.Ignore)
                .GetJsonAsync<PaginatedResponse<BelnolioContactPerson>>();
        }
    }
}
