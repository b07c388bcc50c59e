/*
 * Contract that lists all products, with no filter arguments.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Products.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Interface
{
    public interface IProductProvider
    {
        Task<List<Product>> ListAsync();
    }
}
