/*
 * Order header model for Newtonsoft.Json, with every property bound to an explicit JSON name.
 * Reference fields are plain nullable strings that hold other records' identifiers, as the
 * examples show, and nothing here checks that those records exist. The five DateTime fields
 * (DeliveryDate, DueDate, OrderDate, ConfirmedDate and DocumentDate) are not nullable. When
 * omitted they stay DateTime.MinValue, which is 0001-01-01, and they serialize as that value
 * rather than null. The address and print blocks are nested objects that may be null.
 */
using System;

using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common.Order;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Common.Models.Order
{
    public class BelnolioOrderHeader
    {



        /// <summary>
        /// A long with no enum attached, which is zero when the JSON omits it.
        /// </summary>
        [JsonProperty("AllocatedStatus")]
        public long AllocatedStatus { get; set; }


        /// <summary>
        /// The C# name has the Belnolio prefix, but the JSON name is DeliveryAddress. It is null
        /// when omitted, so check it before reading its ZipCodeData.
        /// </summary>
        [JsonProperty("DeliveryAddress")]
        public BelnolioDeliveryAddress? BelnolioDeliveryAddress { get; set; }


        /// <summary>
        /// Serialized as InvoiceAddress, and it may be null in the same way as the delivery
        /// address.
        /// </summary>
        [JsonProperty("InvoiceAddress")]
        public BelnolioInvoiceAddress? BelnolioInvoiceAddress { get; set; }


        /// <summary>
        /// Print flags for each journal stage, serialized as Printed. It is null when absent, so a
        /// caller must check it before reading any flag.
        /// </summary>
        [JsonProperty("Printed")]
        public BelnolioPrinted? BelnolioPrinted { get; set; }



        /// <example>
        /// firstname.lastname@example.com
        /// </example>
        [JsonProperty("ContactEmail")]
        public string? ContactEmail { get; set; }



        /// <example>
        /// +123456789
        /// </example>
        [JsonProperty("ContactPhone")]
        public string? ContactPhone { get; set; }



        /// <example>
        /// 2023-01-01
        /// </example>
        [JsonProperty("DeliveryDate")]
        public DateTime DeliveryDate { get; set; }



        /// <example>
        /// 2023-01-01
        /// </example>
        [JsonProperty("DueDate")]
        public DateTime DueDate { get; set; }



        /// <example>
        /// employee-47292
        /// </example>
        [JsonProperty("AccountManagerId")]
        public string? AccountManagerId { get; set; }



        /// <example>
        /// business-relation-4291378
        /// </example>
        [JsonProperty("BusinessRelationId")]
        public string? BusinessRelationId { get; set; }



        /// <example>
        /// contact-scl394-atk23
        /// </example>
        [JsonProperty("ContactPersonId")]
        public string? ContactPersonId { get; set; }



        /// <example>
        /// ground
        /// </example>
        [JsonProperty("DeliveryMethod")]
        public string? DeliveryMethod { get; set; }



        /// <example>
        /// EXW
        /// </example>
        [JsonProperty("DeliveryTermId")]
        public string? DeliveryTermId { get; set; }


        /// <summary>
        /// An identifier string with no example, which is null unless set, like every reference
        /// field here.
        /// </summary>
        [JsonProperty("DiscountGroupId")]
        public string? DiscountGroupId { get; set; }



        /// <example>
        /// en
        /// </example>
        [JsonProperty("LanguageId")]
        public string? LanguageId { get; set; }


        [JsonProperty("OpportunityId")]
        public string? OpportunityId { get; set; }



        /// <example>
        /// employee-903842
        /// </example>
        [JsonProperty("OrderManagerId")]
        public string? OrderManagerId { get; set; }


        [JsonProperty("OrderOriginId")]
        public string? OrderOriginId { get; set; }


        /// <summary>
        /// A scenario identifier kept as a string, with no enum attached to it in this model.
        /// </summary>
        [JsonProperty("OrderScenarioId")]
        public string? OrderScenarioId { get; set; }



        /// <example>
        /// postgiro
        /// </example>
        [JsonProperty("PaymentMethodId")]
        public string? PaymentMethodId { get; set; }



        /// <example>
        /// 10netto
        /// </example>
        [JsonProperty("PaymentTermId")]
        public string? PaymentTermId { get; set; }


        /// <summary>
        /// The posting profile identifier as a string, which is null unless given.
        /// </summary>
        [JsonProperty("PostingProfileId")]
        public string? PostingProfileId { get; set; }



        /// <example>
        /// 2STANDARD
        /// </example>
        [JsonProperty("PriceGroupId")]
        public string? PriceGroupId { get; set; }



        /// <example>
        /// 5 SE No VAT goods outgoing
        /// </example>
        [JsonProperty("TaxContextId")]
        public string? TaxContextId { get; set; }



        /// <example>
        /// 25.00
        /// </example>
        [JsonProperty("TaxRateId")]
        public string? TaxRateId { get; set; }



        /// <example>
        /// warehouse-379813
        /// </example>
        [JsonProperty("WarehouseId")]
        public string? WarehouseId { get; set; }



        /// <example>
        /// Test Order 1
        /// </example>
        [JsonProperty("Name")]
        public string? Name { get; set; }


        /// <example>
        /// Note on the order sent to the customer
        /// </example>
        [JsonProperty("Note")]
        public string? Note { get; set; }



        /// <example>
        /// 2023-01-01
        /// </example>
        [JsonProperty("OrderDate")]
        public DateTime OrderDate { get; set; }



        /// <summary>
        /// The VAT number is kept as free text, so no format is checked here.
        /// </summary>
        [JsonProperty("VatNumber")]
        public string? VatNumber { get; set; }


        /// <summary>
        /// The identifier of a rental agreement, which is null unless set.
        /// </summary>
        [JsonProperty("RentalAgreementId")]
        public string? RentalAgreementId { get; set; }



        /// <example>
        /// SCL_000012ade23
        /// </example>
        [JsonProperty("OrderSourceSystemIdentification")]
        public string? OrderSourceSystemIdentification { get; set; }



        /// <example>
        /// project-3242073sdf
        /// </example>
        [JsonProperty("ProjectId")]
        public string? ProjectId { get; set; }



        /// <example>
        /// EXW
        /// </example>
        [JsonProperty("CashDiscountId")]
        public string? CashDiscountId { get; set; }



        /// <example>
        /// Labour force
        /// </example>
        [JsonProperty("ProjectCostTypeId")]
        public string? ProjectCostTypeId { get; set; }



        /// <example>
        /// DHL
        /// </example>
        [JsonProperty("FreightForwarderId")]
        public string? FreightForwarderId { get; set; }



        /// <example>
        /// SCN0000123dasd
        /// </example>
        [JsonProperty("ExternalOrder")]
        public string? ExternalOrder { get; set; }



        /// <example>
        /// 2023-01-01
        /// </example>
        [JsonProperty("ConfirmedDate")]
        public DateTime ConfirmedDate { get; set; }



        /// <example>
        /// 2023-01-01
        /// </example>
        [JsonProperty("DocumentDate")]
        public DateTime DocumentDate { get; set; }



        /// <example>
        /// V993831234
        /// </example>
        [JsonProperty("DocumentNumber")]
        public string? DocumentNumber { get; set; }



        /// <example>
        /// January
        /// </example>
        [JsonProperty("MonthName")]
        public string? MonthName { get; set; }


        /// <summary>
        /// Defaults to an empty string, so a new header serializes DeliveryNote as an empty string
        /// rather than null, and InternalNote below does the same. A JSON null still sets it to
        /// null.
        /// </summary>
        [JsonProperty("DeliveryNote")]
        public string? DeliveryNote { get; set; } = string.Empty;


        /// <example>
        /// Internal note on the order
        /// </example>
        [JsonProperty("InternalNote")]
        public string? InternalNote { get; set; } = string.Empty;


    }
}
