using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.Order
{
    /// <summary>
    /// One flag per order journal stage, named as in BelnolioOrderJournalType, each serialized
    /// under its own property name.
    /// </summary>
    public class BelnolioPrinted
    {

        [JsonProperty("Proposal")]
        public bool Proposal { get; set; }


        [JsonProperty("Quotation")]
        public bool Quotation { get; set; }


        [JsonProperty("OpenOrder")]
        public bool OpenOrder { get; set; }


        [JsonProperty("Confirmation")]
        public bool Confirmation { get; set; }


        [JsonProperty("PickingList")]
        public bool PickingList { get; set; }


        [JsonProperty("PickRegister")]
        public bool PickRegister { get; set; }


        [JsonProperty("Physical")]
        public bool Physical { get; set; }


        [JsonProperty("Invoice")]
        public bool Invoice { get; set; }


    }
}
