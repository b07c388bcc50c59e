/*
 * A product record whose properties map through Newtonsoft.Json to keys with "Product:" and
 * "ProductSetup:" prefixes.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Products.Models;

public class Product
{
    [JsonProperty("Product:Description")]
    public string Description { get; set; }

    [JsonProperty("Product:FK_CommodityCodeId")]
    public string CommodityCodeId { get; set; }

    [JsonProperty("Product:ProductId")]
    public string ProductId { get; set; }
    [JsonProperty("Product:ProductName")]
    public string ProductName { get; set; }

    [JsonProperty("Product:SupplementaryDescription")]
    public string SupplementaryDescription { get; set; }

    /// <summary>
    /// Two of the properties map to "ProductSetup:" keys. The other five map to "Product:" keys.
    /// </summary>
    [JsonProperty("ProductSetup:SalesSetupFK_UnitId")]
    public string SalesSetupUnitId { get; set; }

    [JsonProperty("ProductSetup:SalesSetupFK_TaxItemId")]
    public string TaxItemId { get; set; }
}
