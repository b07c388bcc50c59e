/*
 * Transaction details serialized under their C# names. Dimension is typed object, so any JSON
 * shape binds to it as a Newtonsoft.Json token object. Unset PostingDate and SupplementalDate hold
 * DateTime.MinValue.
 */
using System;

using Newtonsoft.Json;
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields

{
    public class BelnolioTransactionInfo
    {


        public object? Dimension { get; set; }


        public string EntityDocInformation { get; set; }


        public string MonthName { get; set; }


        public string FK_CurrencyID { get; set; }


        public string Quarter { get; set; }


        public DateTime PostingDate { get; set; }


        public DateTime SupplementalDate { get; set; }


        public string SupplementalValue { get; set; }


        public string? Text { get; set; }


        public string Voucher { get; set; }


        public string? TransactionID { get; set; }


    }
}
