using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// List query for DeliveryTerms; only the base Query.
    /// </summary>
    public class BelnolioDeliveryTermQuery : BelnolioBaseListQuery
    {
    }
}
