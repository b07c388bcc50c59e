/*
 * Fetches customers from the belnolio/customers endpoint under the base URL held in the shared
 * CustomContext, either one customer by id or one filtered page of them. The constructor also
 * stores the collection URL in EntityPath for the inherited EntityProvider. The two methods here
 * do not read EntityPath: each call builds its URL again from the context, so a changed base URL
 * reaches them but not EntityPath.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Customer.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Customer.Models;
using Flurl;
using Flurl.Http;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer
{
    public class BelnolioCustomerProvider : EntityProvider<BelnolioCustomer>, IBelnolioCustomerProvider
    {
        private static readonly string CustomerUrlSuffix = Url.Combine("belnolio", "customers");

        public BelnolioCustomerProvider()
        {
            // EntityPath is built once, from the base URL present in the context when the provider
            // is constructed.
            EntityPath = Url.Combine(CustomContext.Get<string>(CustomContext.Keys.BaseUrl), CustomerUrlSuffix);
        }

        public async Task<BelnolioCustomer> GetAsync(string id)
        {
            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CustomerUrlSuffix, id)
                .GetJsonAsync<BelnolioCustomer>();
        }

        public async Task<PaginatedResponse<BelnolioCustomer>> GetListAsync(BelnolioCustomerListQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            // NullValueHandling.Ignore below drops null entries, so an unset CustomerId,
            // OrganizationNumber or ExtraField1 adds no key to the query string. PageNumber and
            // PageSize are value types and are always sent.
            var queryParams = new Dictionary<string, dynamic>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "customerId", query.CustomerId },
                { "organizationNumber", query.OrganizationNumber },
                { "extraField1", query.ExtraField1 },
            };

            return await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CustomerUrlSuffix)
                .SetQueryParams(queryParams, NullValueHandling.Ignore)
                .GetJsonAsync<PaginatedResponse<BelnolioCustomer>>();
        }
    }
}
