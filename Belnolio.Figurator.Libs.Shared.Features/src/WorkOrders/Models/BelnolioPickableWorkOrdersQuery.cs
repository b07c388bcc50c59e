using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Models
{
    /// <summary>
    /// List query for pickable work orders; only the base Query.
    /// </summary>
    public class BelnolioPickableWorkOrdersQuery : BelnolioBaseListQuery
    {
    }
}
