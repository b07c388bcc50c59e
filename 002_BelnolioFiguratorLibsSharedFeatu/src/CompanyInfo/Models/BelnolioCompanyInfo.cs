namespace Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Models
{
    /// <summary>
    /// Company information record. The code reads no member of it.
    /// </summary>
    public class BelnolioCompanyInfo
    {
    }
}
