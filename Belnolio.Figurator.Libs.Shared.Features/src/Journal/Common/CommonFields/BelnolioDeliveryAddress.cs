/*
 * A delivery address with explicit JSON names. Besides the fields it shares with the invoice
 * address, it also has Phone, Email and SourceKey.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioDeliveryAddress
    {

        /// <summary>
        /// Declared without ?, unlike the invoice address's ZipCodeData. Nothing here sets it, so
        /// it starts as null.
        /// </summary>
        [JsonProperty("ZipCodeData")]
        public BelnolioZipCodeData BelnolioZipCodeData { get; set; }


        [JsonProperty("AddressName")]
        public string? AddressName { get; set; }


        [JsonProperty("Street")]
        public string? Street { get; set; }


        [JsonProperty("StreetNumber")]
        public string? StreetNumber { get; set; }


        [JsonProperty("CompleteAddress")]
        public string? CompleteAddress { get; set; }


        [JsonProperty("Phone")]
        public string? Phone { get; set; }


        [JsonProperty("Email")]
        public string? Email { get; set; }


        [JsonProperty("SourceKey")]
        public string? SourceKey { get; set; }


    }
}
