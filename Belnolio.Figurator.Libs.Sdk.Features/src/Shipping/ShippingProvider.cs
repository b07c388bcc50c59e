/*
 * Reads delivery methods, delivery terms and freight forwarders from three "belnolio" paths under
 * BaseUrl. Each kind has a paged list call, which sends PageNumber, PageSize and the query text,
 * and a single-item call that appends the id as a path segment. Responses go straight to
 * GetJsonAsync without AllowAnyHttpStatus, so Flurl raises FlurlHttpException on any non-success
 * status.
 */
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Shipping.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Shipping.Models;
using System;
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Flurl;
using Flurl.Http;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Features.Shipping
{
    public class ShippingProvider : IShippingProvider
    {
        /// <summary>
        /// Url.Combine joins with single slashes, giving "belnolio/freight-forwarders".
        /// </summary>
        private static readonly string FreightForwardersUrlSuffix = Url.Combine("belnolio", "freight-forwarders");
        private static readonly string DeliveryTermsUrlSuffix = Url.Combine("belnolio", "delivery-terms");
        private static readonly string DeliveryMethodsUrlSuffix = Url.Combine("belnolio", "delivery-methods");

        /// <summary>
        /// query must not be null, because query.Query is read. With pageNumber 3, pageSize 20 and
        /// Query "air", the request is
        /// .../belnolio/delivery-methods?PageNumber=3&amp;PageSize=20&amp;query=air.
        /// </summary>
        public async Task<PaginatedResponse<BelnolioDeliveryMethod>> GetDeliveryMethodListAsync(BelnolioDeliveryMethodQuery query,
            int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            var @params = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query }
            };
            return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(DeliveryMethodsUrlSuffix).SetQueryParams(@params)
                .GetJsonAsync<PaginatedResponse<BelnolioDeliveryMethod>>().ConfigureAwait(false);
        }

        /// <summary>
        /// The id becomes one more path segment after belnolio/delivery-methods, and the JSON body
        /// is read directly into BelnolioDeliveryMethod.
        /// </summary>
        public async Task<BelnolioDeliveryMethod> GetDeliveryMethodAsync(string id)
        {
            return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(DeliveryMethodsUrlSuffix, id)
                            .GetJsonAsync<BelnolioDeliveryMethod>().ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the same request shape as the delivery method list, against
        /// belnolio/delivery-terms.
        /// </summary>
        public async Task<PaginatedResponse<BelnolioDeliveryTerm>> GetDeliveryTermListAsync(BelnolioDeliveryTermQuery query,
            int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            var @params = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query }
            };
            return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(DeliveryTermsUrlSuffix).SetQueryParams(@params)
                .GetJsonAsync<PaginatedResponse<BelnolioDeliveryTerm>>().ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one delivery term by id. A not-found or failed response surfaces as Flurl's
        /// exception rather than as a null result.
        /// </summary>
        public async Task<BelnolioDeliveryTerm> GetDeliveryTermAsync(string id)
        {
            return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(DeliveryTermsUrlSuffix, id)
                           .GetJsonAsync<BelnolioDeliveryTerm>().ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the same request shape as the other two lists, against belnolio/freight-forwarders.
        /// </summary>
        public async Task<PaginatedResponse<BelnolioFreightForwarder>> GetFreightForwarderListAsync(BelnolioFreightForwarderQuery query,
            int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0)
        {
            var @params = new Dictionary<string, object>
            {
                { "PageNumber", pageNumber },
                { "PageSize", pageSize },
                { "query", query.Query }
            };
            return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(FreightForwardersUrlSuffix).SetQueryParams(@params)
                .GetJsonAsync<PaginatedResponse<BelnolioFreightForwarder>>().ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one freight forwarder by id, with the same error behaviour as the other
        /// single-item calls.
        /// </summary>
        public async Task<BelnolioFreightForwarder> GetFreightForwarderAsync(string id)
        {
            return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(FreightForwardersUrlSuffix, id)
                            .GetJsonAsync<BelnolioFreightForwarder>().ConfigureAwait(false);
        }
    }
}
