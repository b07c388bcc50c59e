/*
 * Models a document receiver record of a business relation with prefixed
 * "BusinessRelationDocumentReceiver:" keys. ToJson writes a body holding only the set fields. The
 * nested factory copies all seven arguments, each one required, onto a new instance.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class BusinessRelationDocumentReceiver
{
    #region Properties

    [JsonProperty("BusinessRelationDocumentReceiver:ID")]
    public Guid Id { get; set; }

    /// <summary>
    /// The int? fields OwnerType, DocumentType and DocumentDeliveryMethod are written by ToJson
    /// whenever they are not null, 0 included.
    /// </summary>
    [JsonProperty("BusinessRelationDocumentReceiver:OwnerType")]
    public int? OwnerType { get; set; }

    [JsonProperty("BusinessRelationDocumentReceiver:FK_OwnerID")]
    public string? OwnerId { get; set; }

    [JsonProperty("BusinessRelationDocumentReceiver:DocumentType")]
    public int? DocumentType { get; set; }

    [JsonProperty("BusinessRelationDocumentReceiver:DocumentDeliveryMethod")]
    public int? DocumentDeliveryMethod { get; set; }

    [JsonProperty("BusinessRelationDocumentReceiver:DocumentReceiverValue")]
    public string? DocumentReceiverValue { get; set; }

    /// <summary>
    /// Set by the factory and named by JsonProperty, but ToJson adds no key for it, so it never
    /// appears in that output.
    /// </summary>
    [JsonProperty("BusinessRelationDocumentReceiver:PrintCount")]
    public int? PrintCount { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Skips Id when it equals Guid.Empty, the int? fields when null, and the strings when null or
    /// empty; the same null and DateTime.MinValue filter as in the other models runs before
    /// serializing. For example, OwnerType 2 and OwnerId "R1" with an empty id produce only those
    /// two keys.
    /// </summary>
    public string ToJson()
    {
        Dictionary<string, object?> staggeredValues = new();

        if (Id != default)
            staggeredValues.Add("BusinessRelationDocumentReceiver:ID", Id);
        if (OwnerType != null)
            staggeredValues.Add("BusinessRelationDocumentReceiver:OwnerType", OwnerType);
        if (!string.IsNullOrEmpty(OwnerId))
            staggeredValues.Add("BusinessRelationDocumentReceiver:FK_OwnerID", OwnerId);
        if (DocumentType != null)
            staggeredValues.Add("BusinessRelationDocumentReceiver:DocumentType", DocumentType);
        if (DocumentDeliveryMethod != null)
            staggeredValues.Add("BusinessRelationDocumentReceiver:DocumentDeliveryMethod", DocumentDeliveryMethod);
        if (!string.IsNullOrEmpty(DocumentReceiverValue))
            staggeredValues.Add("BusinessRelationDocumentReceiver:DocumentReceiverValue", DocumentReceiverValue);

        return JsonConvert.SerializeObject(
            staggeredValues.Where(kv => kv.Value != null && (kv.Value is not DateTime dt || dt != DateTime.MinValue))
                .ToDictionary(kv => kv.Key, kv => kv.Value), new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
    }

    #endregion
    
    #region Factory
    
    public static class BusinessRelationDocumentReceiverFactory
    {
        /// <summary>
        /// Parameters have no defaults, so every call must pass all seven, though nulls are
        /// accepted and not checked.
        /// </summary>
        public static BusinessRelationDocumentReceiver Create(Guid Id, int? OwnerType, string OwnerId, int? DocumentType, int? DocumentDeliveryMethod, string DocumentReceiverValue, int? PrintCount)
        {
            return new BusinessRelationDocumentReceiver
            {
                Id = Id,
                OwnerType = OwnerType,
                OwnerId = OwnerId,
                DocumentType = DocumentType,
                DocumentDeliveryMethod = DocumentDeliveryMethod,
                DocumentReceiverValue = DocumentReceiverValue,
                PrintCount = PrintCount
            };
        }
    }
    #endregion
}
