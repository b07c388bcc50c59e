/*
 * Maps one customer transaction to and from JSON, taking each property from a
 * CustomerTransaction:, Transaction: or Transaction_CustomerSupplier: prefixed key. It has no
 * ToJson, so the JsonProperty names alone decide how it is read and written.
 */
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Newtonsoft.Json;
using System;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Models
{
    public class CustomerTransaction
    {
        [JsonProperty("CustomerTransaction:FK_CustomerId")] public string CustomerID { get; set; }
        [JsonProperty("Transaction_CustomerSupplier:Transaction_CustomerClosedDate")] public DateTime? ClosedDate { get; set; }
        /// <summary>
        /// The Guid, decimal and bool members are not nullable, so a key missing from the JSON
        /// leaves Guid.Empty, 0 or false, which cannot be told apart from a real value; the
        /// nullable dates stay null instead.
        /// </summary>
        [JsonProperty("CustomerTransaction:FK_SalesOrderJournalID")] public Guid SalesOrderJournalID { get; set; }
        [JsonProperty("Transaction_CustomerSupplier:Transaction_CustomerAmountRemainingCompanyCurrency")] public decimal AmountRemainingCompanyCurrency { get; set; }
        [JsonProperty("Transaction_CustomerSupplier:Transaction_CustomerClosed")] public bool Closed { get; set; }
        [JsonProperty("Transaction_CustomerSupplier:Transaction_CustomerDueDate")] public DateTime? DueDate { get; set; }
        [JsonProperty("Transaction_CustomerSupplier:Transaction_CustomerInvoice")] public string Invoice { get; set; }
        [JsonProperty("Transaction:Transaction_CustomerTransactionAmountCompanyCurrency")] public decimal TransactionAmountCompanyCurrency { get; set; }
        [JsonProperty("CustomerTransaction:FK_SalesOrderID")] public string SalesOrderID { get; set; }
        [JsonProperty("Transaction_CustomerSupplier:Transaction_CustomerOrderdate")] public DateTime? CustomerOrderDate { get; set; }
        [JsonProperty("Transaction:Transaction_CustomerTransactionPostingDate")] public DateTime? CustomerTransactionPostingDate { get; set; }
        [JsonProperty("Transaction:Transaction_CustomerTransactionVoucher")] public string Voucher { get; set; }

        public CustomerTransaction()
        {
        }
    }
}
