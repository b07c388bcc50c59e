using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models
{
    /// <summary>
    /// List query for product causes; only the base Query.
    /// </summary>
    public class ProductCauseQuery : BelnolioBaseListQuery
    {
    }
}
