/*
 * Describes one purchase order in a list: dimension, header, type, status, currency, supplier and
 * parent-order references, id, transaction id and change tracking. The class asks for a snake-case
 * naming strategy, but every property states its key. With that strategy's default settings,
 * explicit names are kept, so "FK_SupplierId" stays "FK_SupplierId" rather than becoming snake
 * case.
 */
using System;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models.Order;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models.OrderData;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models
{
    //Model for Purchase Order List
    [JsonObject(NamingStrategyType = typeof(SnakeCaseNamingStrategy))]
    public class BelnolioPurchaseOrderListItem
    {
        //BelnolioDimension
        [JsonProperty("Dimension")]
        public BelnolioDimension BelnolioDimension { get; set; }


        [JsonProperty("OrderHeader")] public BelnolioOrderHeader OrderHeader { get; set; }

        /// <summary>
        /// Populate sets OrderType to its default, the enum's zero value, when the key is absent
        /// during deserialization. Default values are still written when serializing. OrderStatus
        /// below behaves the same way.
        /// </summary>
        [JsonProperty("OrderType", DefaultValueHandling = DefaultValueHandling.Populate)]
        public BelnolioPurchaseOrderType OrderType { get; set; }

        [JsonProperty("OrderStatus", DefaultValueHandling = DefaultValueHandling.Populate)]
        public BelnolioPurchaseOrderStatus OrderStatus { get; set; }

        [JsonProperty("FK_CurrencyId")]
        public string FK_CurrencyId { get; set; }

        [JsonProperty("FK_InvoiceSupplierId")]
        public string FK_InvoiceSupplierId { get; set; }

        [JsonProperty("FK_ParentPurchaseOrderId")]
        public string FK_ParentPurchaseOrderId { get; set; }

        [JsonProperty("FK_StatusCodeId")]
        public string FK_StatusCodeId { get; set; }
        
        [JsonProperty("FK_SupplierId")]
        public string FK_SupplierId { get; set; }

        /// <summary>
        /// The key is "ID", while BelnolioPurchaseOrderLine uses "Id". Id is a Guid, so a missing
        /// key leaves Guid.Empty.
        /// </summary>
        [JsonProperty("ID")]
        public Guid Id { get; set; }
        
        [JsonProperty("PurchaseOrderId")]
        public string PurchaseOrderId { get; set; }
        
        [JsonProperty("TransactionID")]
        public string TransactionId { get; set; }

        [JsonProperty("ChangeTracking")]
        public ChangeTracking ChangeTracking { get; set; }
    }
}
