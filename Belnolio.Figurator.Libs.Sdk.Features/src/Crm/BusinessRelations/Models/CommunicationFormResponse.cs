/*
 * Holds the id returned after a communication form is created.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class CommunicationFormResponse
{
    public string? CommunicationFormId { get; set; }
}
