using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Models
{
    /// <summary>
    /// List query for company information; only the base Query.
    /// </summary>
    public class BelnolioCompanyInfoListQuery : BelnolioBaseListQuery
    {
    }
}
