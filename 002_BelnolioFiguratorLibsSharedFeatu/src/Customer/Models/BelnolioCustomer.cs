namespace Belnolio.Figurator.Libs.Shared.Features.Customer.Models
{
    /// <summary>
    /// Customer of the REST API. The code reads no member of it.
    /// </summary>
    public class BelnolioCustomer
    {
    }
}
