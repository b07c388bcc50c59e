namespace Belnolio.Figurator.Libs.Shared.Features.Company.Models
{
    /// <summary>
    /// An ERP company the signed-in user can reach. The code reads no member of it.
    /// </summary>
    public class BelnolioErpCompany
    {
    }
}
