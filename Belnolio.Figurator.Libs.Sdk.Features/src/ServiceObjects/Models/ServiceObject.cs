/*
 * Holds a service object's description, identifier and business relation reference, each bound to
 * a prefixed SMSServiceObject JSON key.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Models
{
    public class ServiceObject
    {
        [JsonProperty("SMSServiceObject:Description")]
        public string Description { get; set; }

        [JsonProperty("SMSServiceObject:ServiceObjectID")]
        public string ServiceObjectID { get; set; }

        [JsonProperty("SMSServiceObject:FK_BusinessRelationID")]
        public string BusinessRelationID { get; set; }
    }
}
