/*
 * Models one address attached to a business relation, keyed by "BusinessRelationAddress:",
 * "Address:" and "vZipCodeData:" prefixes. ToJson writes a body with only the fields that carry a
 * value, and the nested factory builds an instance from optional arguments with no validation.
 * Unlike the relation model, the address has its own Guid id, a default flag and an address type.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class BusinessRelationAddress
{
    #region Properties
    /// <summary>
    /// Nullable so that false can be sent as a real value: ToJson tests only for null, so IsDefault
    /// false is written.
    /// </summary>
    [JsonProperty("BusinessRelationAddress:IsDefault")]
    public bool? IsDefault { get; set; }
    
    /// <summary>
    /// Only null is skipped in ToJson, so an AddressType of 0 is still written.
    /// </summary>
    [JsonProperty("BusinessRelationAddress:AddressType")]
    public  long? AddressType { get; set; }
    
    [JsonProperty("BusinessRelationAddress:FK_BusinessRelationID")]
    public string? BusinessRelationID { get; set; }
    
    [JsonProperty("Address:AddressAddressOwnerName")]
    public string? AddressOwnerName { get; set; }
    
    [JsonProperty("Address:AddressAddressName")]
    public string? AddressName { get; set; }
    
    [JsonProperty("Address:AddressCompleteAddress")]
    public string? CompleteAddress { get; set; }
    
    [JsonProperty("Address:AddressStreet")]
    public string? Street { get; set; }
    
    [JsonProperty("Address:AddressStreetNumber")]
    public string? StreetNumber { get; set; }

    [JsonProperty("vZipCodeData:AddressZipCodeDataCityname")]
    public string? CityName { get; set; }

    [JsonProperty("vZipCodeData:AddressZipCodeDataFK_CountryID")]
    public string? CountryID { get; set; }

    [JsonProperty("vZipCodeData:AddressZipCodeDataZipname")]
    public string? ZipName { get; set; }

    /// <summary>
    /// Not nullable, so an unset id is Guid.Empty; ToJson treats that value as absent and omits the
    /// ID key.
    /// </summary>
    [JsonProperty("BusinessRelationAddress:ID")]
    public Guid Id { get; set; }

    [JsonProperty("Address:AddressPhone")]
    public string? AddressPhone { get; set; }

    [JsonProperty("Address:AddressEmail")]
    public string? AddressEmail { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Collects the set fields into a dictionary keyed by the same names as the JsonProperty
    /// attributes and serializes it. Strings are skipped when null or empty, the flag and type when
    /// null, and the id when it equals Guid.Empty. For example, an address with IsDefault false,
    /// Street "Main" and no id yields only the IsDefault key with false and the Street key.
    /// </summary>
    public string ToJson()
    {
        Dictionary<string, object?> staggeredValues = new();
        
        if(IsDefault != null)
            staggeredValues.Add("BusinessRelationAddress:IsDefault", IsDefault.Value);
        if (AddressType != null)
            staggeredValues.Add("BusinessRelationAddress:AddressType", AddressType.Value);
        if (!string.IsNullOrEmpty(BusinessRelationID))
            staggeredValues.Add("BusinessRelationAddress:FK_BusinessRelationID", BusinessRelationID);
        if (!string.IsNullOrEmpty(AddressOwnerName))
            staggeredValues.Add("Address:AddressAddressOwnerName", AddressOwnerName);
        if (!string.IsNullOrEmpty(AddressName))
            staggeredValues.Add("Address:AddressAddressName", AddressName);
        if (!string.IsNullOrEmpty(CompleteAddress))
            staggeredValues.Add("Address:AddressCompleteAddress", CompleteAddress);
        if (!string.IsNullOrEmpty(Street))
            staggeredValues.Add("Address:AddressStreet", Street);
        if (!string.IsNullOrEmpty(StreetNumber))
            staggeredValues.Add("Address:AddressStreetNumber", StreetNumber);
        if (!string.IsNullOrEmpty(CityName))
            staggeredValues.Add("vZipCodeData:AddressZipCodeDataCityname", CityName);
        if (!string.IsNullOrEmpty(CountryID))
            staggeredValues.Add("vZipCodeData:AddressZipCodeDataFK_CountryID", CountryID);
        if (!string.IsNullOrEmpty(ZipName))
            staggeredValues.Add("vZipCodeData:AddressZipCodeDataZipname", ZipName);
        if (Id != default)
            staggeredValues.Add("BusinessRelationAddress:ID", Id);
        if (!string.IsNullOrEmpty(AddressPhone))
            staggeredValues.Add("Address:AddressPhone", AddressPhone);
        if (!string.IsNullOrEmpty(AddressEmail))
            staggeredValues.Add("Address:AddressEmail", AddressEmail);
        
        // Same filter as in BusinessRelation.ToJson: null values and DateTime values equal to
        // DateTime.MinValue are removed before the dictionary is serialized.
        return JsonConvert.SerializeObject(staggeredValues.Where(kv => kv.Value != null && (kv.Value is not DateTime dt || dt != DateTime.MinValue)).ToDictionary(kv => kv.Key, kv => kv.Value), new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        });
    }

    #endregion
    
    #region Factory
    public static class BusinessRelationAddressFactory
    {
        /// <summary>
        /// Id defaults to new Guid(), which is Guid.Empty, so unless the caller passes an id,
        /// ToJson leaves the ID key out and the body carries no id.
        /// </summary>
        public static BusinessRelationAddress Create(bool? isDefault = null, long? addressType = null, string businessRelationID = null,
            string addressOwnerName = null, string addressName = null, string completeAddress = null, 
            string street = null, string streetNumber = null, string cityName = null, string countryID = null, 
            string zipName = null, Guid id = new(), string addressPhone = null, string addressEmail = null)
        {
            return new BusinessRelationAddress()
            {
                Id = id,
                IsDefault = isDefault,
                AddressType = addressType,
                BusinessRelationID = businessRelationID,
                AddressOwnerName = addressOwnerName,
                AddressName = addressName,
                CompleteAddress = completeAddress,
                Street = street,
                StreetNumber = streetNumber,
                CityName = cityName,
                CountryID = countryID,
                ZipName = zipName,
                AddressPhone = addressPhone,
                AddressEmail = addressEmail
            };
        }
    }
    #endregion
}
