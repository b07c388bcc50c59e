/*
 * An invoice address with explicit JSON names. It has the delivery address's name, street and
 * complete-address fields, but no phone, email or source key.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioInvoiceAddress
    {

        /// <summary>
        /// Nullable, and null until set.
        /// </summary>
        [JsonProperty("ZipCodeData")]
        public BelnolioZipCodeData? BelnolioZipCodeData { get; set; }


        [JsonProperty("AddressName")]
        public string? AddressName { get; set; }


        [JsonProperty("Street")]
        public string? Street { get; set; }


        [JsonProperty("StreetNumber")]
        public string? StreetNumber { get; set; }


        [JsonProperty("CompleteAddress")]
        public string? CompleteAddress { get; set; }


    }
}
