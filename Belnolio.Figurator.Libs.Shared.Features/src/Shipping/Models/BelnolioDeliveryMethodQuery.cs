using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Shipping.Models
{
    /// <summary>
    /// List query for DeliveryMethods; only the base Query.
    /// </summary>
    public class BelnolioDeliveryMethodQuery : BelnolioBaseListQuery
    {
    }
}
