using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Customer.Models
{
    /// <summary>
    /// Customer filters; a null filter is left out of the request.
    /// </summary>
    public class BelnolioCustomerListQuery : BelnolioBaseListQuery
    {
        public string? CustomerId { get; set; }

        public string? OrganizationNumber { get; set; }

        public string? ExtraField1 { get; set; }
    }
}
