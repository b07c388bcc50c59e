namespace Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Models
{
    /// <summary>
    /// Company information record.
    /// </summary>
    public class BelnolioCompanyInfo
    {
    }
}
