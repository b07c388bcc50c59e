/*
 * Lists products from {BaseUrl}/services/Product/products.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Providers;
public class ProductProvider : IProductProvider
{
    static string ProductUrlSuffix = Url.Combine("services", "Product");
    public async Task<List<Product>> ListAsync()
    {
        // The JSON is read into an EntityObjectContainer, and only its Products list is returned.
        return (await CustomContext.Get<string>("BaseUrl").AppendPathSegments(ProductUrlSuffix, "products")
            .GetJsonAsync<EntityObjectContainer>()).Products;
    }

}
