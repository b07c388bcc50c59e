/*
 * Reads three kinds of shipping reference data: delivery methods, delivery terms and freight
 * forwarders. Each can be read by string identifier or as a page filtered by its own base list
 * query.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Shipping.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Interface
{
    /// <summary>
    /// Delivery methods, delivery terms and freight forwarders.
    /// </summary>
    public interface IShippingProvider
    {
        /// <summary>
        /// Each list call takes a skip count besides page number and size. Skip defaults to 0, so
        /// callers that only page need not pass it.
        /// </summary>
        Task<PaginatedResponse<BelnolioDeliveryMethod>> GetDeliveryMethodListAsync(BelnolioDeliveryMethodQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0);
        Task<BelnolioDeliveryMethod> GetDeliveryMethodAsync(string id);
        Task<PaginatedResponse<BelnolioDeliveryTerm>> GetDeliveryTermListAsync(BelnolioDeliveryTermQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0);
        Task<BelnolioDeliveryTerm> GetDeliveryTermAsync(string id);
        Task<PaginatedResponse<BelnolioFreightForwarder>> GetFreightForwarderListAsync(BelnolioFreightForwarderQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE, int skip = 0);
        Task<BelnolioFreightForwarder> GetFreightForwarderAsync(string id);
    }
}
