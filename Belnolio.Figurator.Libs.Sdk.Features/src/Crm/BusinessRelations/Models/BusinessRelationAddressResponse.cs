/*
 * Carries the address id the service returns, read from the "businessRelationAddressID" JSON key.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class BusinessRelationAddressResponse
{
    [JsonProperty("businessRelationAddressID")]
    public string? BusinessRelationAddressID { get; set; }
}
