using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models
{
    /// <summary>
    /// Has the same shape and keys as BelnolioPurchaseSetup and BelnolioStockSetup.
    /// </summary>
    public class BelnolioSalesSetup
    {
        [JsonProperty("FK_TaxItemId")]
        public string FK_TaxItemId { get; set; }

        [JsonProperty("FK_TaxRateId")]
        public string FK_TaxRateId { get; set; }

        [JsonProperty("FK_UnitId")]
        public string FK_UnitId { get; set; }

        [JsonProperty("StandardQuantity")]
        public decimal StandardQuantity { get; set; }
    }
}
