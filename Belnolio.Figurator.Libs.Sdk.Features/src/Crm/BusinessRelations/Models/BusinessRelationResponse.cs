/*
 * Holds the id of the business relation returned after a create.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class BusinessRelationResponse
{
    [JsonProperty("businessRelationId")]
    public string? BusinessRelationId { get; set; }
}
