/*
 * Models one sales order journal entry whose properties map to prefixed JSON keys such as
 * "OrderHeader:..." and "Transaction:...". The nested factory builds an instance and requires an
 * ID. ToJson writes back only the properties that hold a value, using the same keys as the
 * JsonProperty attributes, wrapped in a SerializableEntity.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models
{

    public class SalesOrderJournal
    {
        [JsonProperty("SalesOrderJournal:ID")]
        public Guid? ID { get; set; }

        /// <summary>
        /// The OrderDate of the given Sales Order.
        /// </summary>
        [JsonProperty("OrderHeader:OrderHeaderOrderDate")]
        public DateTime? OrderDate { get; set; }

        /// <summary>
        /// The RentalAgreementID of the given Sales Order.
        /// </summary>
        [JsonProperty("OrderHeader:OrderHeaderFK_RentalAgreementId")]
        public string RentalAgreementID { get; set; }

        /// <summary>
        /// The ExternalOrder of the given Sales Order.
        /// </summary>
        [JsonProperty("OrderHeader:OrderHeaderExternalOrder")]
        public string ExternalOrder { get; set; }

        /// <summary>
        /// The ExternalInvoice of the given Sales Order.
        /// </summary>
        [JsonProperty("OrderHeader:OrderHeaderExternalInvoice")]
        public string ExternalInvoice { get; set; }

        /// <summary>
        /// The PostingDate of the given Sales Order.
        /// </summary>
        [JsonProperty("Transaction:TransactionPostingDate")]
        public DateTime? PostingDate { get; set; }

        public static class SalesOrderJournalFactory
        {
            /// <summary>
            /// Create throws ArgumentException when id is null and leaves every other argument
            /// optional. For example, Create(someId) gives a journal whose only set property is ID.
            /// </summary>
            public static SalesOrderJournal Create(Guid? id, DateTime? orderDate = null, string rentalAgreementID = null, string externalOrder = null, string externalInvoice = null, DateTime? postingDate = null)
            {
                if (id == null) throw new ArgumentException("Mandatory field 'ID' cannot be null.");

                return new SalesOrderJournal
                {
            ID = id,
            OrderDate = orderDate,
            RentalAgreementID = rentalAgreementID,
            ExternalOrder = externalOrder,
            ExternalInvoice = externalInvoice,
            PostingDate = postingDate,
        };
            }
        }

        /// <summary>
        /// Constructs the sales order journal as json-object
        /// </summary>
        /// <returns>Json string with the sales order journal</returns>
        public string ToJson()
        {
            // The keys mirror the JsonProperty names above, so a journal read from JSON and
            // written with ToJson uses the same field names.
            Dictionary<string, object> journalFields = new Dictionary<string, object>();

            // Nullable values are added only when set, so an unset date or ID never appears as a
            // key.
            if (ID.HasValue)
            {
                journalFields.Add("SalesOrderJournal:ID", ID.Value);
            }

            if (OrderDate.HasValue)
            {
                journalFields.Add("OrderHeader:OrderHeaderOrderDate", OrderDate.Value);
            }

            // Strings are skipped when null or empty, so an ExternalOrder of "" is dropped just as
            // null is.
            if (!string.IsNullOrEmpty(RentalAgreementID))
            {
                journalFields.Add("OrderHeader:OrderHeaderFK_RentalAgreementId", RentalAgreementID);
            }

            if (!string.IsNullOrEmpty(ExternalOrder))
            {
                journalFields.Add("OrderHeader:OrderHeaderExternalOrder", ExternalOrder);
            }

            if (!string.IsNullOrEmpty(ExternalInvoice))
            {
                journalFields.Add("OrderHeader:OrderHeaderExternalInvoice", ExternalInvoice);
            }

            if (PostingDate.HasValue)
            {
                journalFields.Add("Transaction:TransactionPostingDate", PostingDate.Value);
            }

            // The dictionary is wrapped in SerializableEntity before it is serialised. For a
            // journal with only ID and PostingDate set, the wrapped dictionary holds exactly those
            // two keys.
            return JsonConvert.SerializeObject(new SerializableEntity<Dictionary<string, object>>(journalFields),
                new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore
                });
        }
    }
}
