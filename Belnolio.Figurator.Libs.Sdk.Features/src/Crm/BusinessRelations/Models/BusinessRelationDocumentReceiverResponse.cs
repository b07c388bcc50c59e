/*
 * Holds the receiver id the service returns, read from the "contactPersonId" JSON key.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class BusinessRelationDocumentReceiverResponse
{
    [JsonProperty("contactPersonId")]
    public string? DocumentReceiverId { get; set; }
}
