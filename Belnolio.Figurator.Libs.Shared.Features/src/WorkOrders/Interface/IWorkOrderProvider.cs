using System.Threading.Tasks;
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Interface
{
    /// <summary>
    /// Work orders ready to be picked, returned as a plain list.
    /// </summary>
    public interface IWorkOrderProvider
    {
        Task<List<BelnolioPickableWorkOrders>> GetPickableWorkOrdersAsync(BelnolioPickableWorkOrdersQuery query, int pageNumber = 1, int pageSize = UrlConstants.DEFAULT_PAGE_SIZE);
    }
}
