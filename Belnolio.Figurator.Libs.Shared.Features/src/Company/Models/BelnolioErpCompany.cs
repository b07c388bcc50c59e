namespace Belnolio.Figurator.Libs.Shared.Features.Company.Models
{
    /// <summary>
    /// An ERP company the signed-in user can reach.
    /// </summary>
    public class BelnolioErpCompany
    {
    }
}
