using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Employee.Models
{
    /// <summary>
    /// List query for employees; only the base Query.
    /// </summary>
    public class BelnolioEmployeeListQuery : BelnolioBaseListQuery
    {
    }
}
