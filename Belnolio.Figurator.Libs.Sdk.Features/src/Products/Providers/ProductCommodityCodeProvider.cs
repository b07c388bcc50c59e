/*
 * Fetches a product's commodity code as a raw string from the "services/Product" route, not from
 * the "belnolio" routes.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Interface;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Providers;
public class ProductCommodityCodeProvider : IProductCommodityCodeProvider
{
    static string ProductUrlSuffix = Url.Combine("services", "Product");

    public async Task<string> Get(string id)
    {
        // The request is GET {BaseUrl}/services/Product/products/{id}/commodityCode. The body is
        // returned as text without being parsed.
        return await CustomContext.Get<string>("BaseUrl").AppendPathSegments(ProductUrlSuffix, "products", id, "commodityCode").GetStringAsync();
    }
}
