using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Supplier.Models
{
    /// <summary>
    /// List query for suppliers; only the base Query.
    /// </summary>
    public class BelnolioSupplierListQuery : BelnolioBaseListQuery
    {
    }
}
