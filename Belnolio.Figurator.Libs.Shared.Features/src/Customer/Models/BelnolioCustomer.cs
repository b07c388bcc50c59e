namespace Belnolio.Figurator.Libs.Shared.Features.Customer.Models
{
    /// <summary>
    /// Customer of the REST API.
    /// </summary>
    public class BelnolioCustomer
    {
    }
}
