using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models
{
    /// <summary>
    /// List query for product causes; the provider does not send it.
    /// </summary>
    public class ProductCauseQuery : BelnolioBaseListQuery
    {
    }
}
