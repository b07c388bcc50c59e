/*
 * Contract that returns a commodity code as a plain string for a given id.
 */
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Interface
{
    public interface IProductCommodityCodeProvider
    {
        Task<string> Get(string id);
    }
}
