/*
 * Models a business relation record of the CRM service as a flat set of prefixed keys such as
 * "BusinessRelation:Name" and "Address:MainAddressStreet". The JsonProperty names let Newtonsoft
 * map those keys onto the properties when reading. ToJson builds the outgoing body by hand and
 * writes only the fields that hold a value. The nested factory fills every property from optional
 * arguments without checking any of them, so a caller can build a partial record for a create or
 * an update, and only the supplied fields are sent.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class BusinessRelation
{
    #region Properties

    /// <summary>
    /// Null on a record that has not been created yet; the provider's GetAsync filters on this same
    /// key to fetch one relation by id.
    /// </summary>
    [JsonProperty("BusinessRelation:BusinessRelationID")]
    public string? BusinessRelationID { get; set; }

    [JsonProperty("BusinessRelation:OrganisationNo")]
    public string OrganisationNo { get; set; }

    [JsonProperty("BusinessRelation:Name")]
    public string Name { get; set; }

    /// <summary>
    /// Nullable so that an unset count is left out of ToJson, while a count of 0 is still sent.
    /// </summary>
    [JsonProperty("BusinessRelation:NumberOfEmployees")]
    public int? NumberOfEmployees { get; set; }

    [JsonProperty("Address:MainAddressAddressOwnerName")]
    public string? AddressOwnerName { get; set; }

    /// <summary>
    /// Street, city and zip keys come from two prefixes, "Address:" and "vZipCodeData:". Each key
    /// is written out again as a literal in ToJson, so a rename must change both places.
    /// </summary>
    [JsonProperty("Address:MainAddressStreet")] public string? Street { get; set; }
    [JsonProperty("vZipCodeData:MainAddressZipCodeDataCityname")] public string? City { get; set; }
    [JsonProperty("vZipCodeData:MainAddressZipCodeDataZipname")] public string? ZipCode { get; set; }

    [JsonProperty("vZipCodeData:MainAddressZipCodeDataFK_CountryID")]
    public string? CountryID { get; set; }

    [JsonProperty("BusinessRelation:FK_LanguageId")]
    public string? LanguageId { get; set; }

    [JsonProperty("Address:MainAddressAddressName")]
    public string? AddressName { get; set; }

    [JsonProperty("BusinessRelation:UniqueExternalId")]
    public string? UniqueExternalId { get; set; }

    [JsonProperty("Address:MainAddressPhone")]
    public string? MainAddressPhone { get; set; }

    [JsonProperty("Address:MainAddressEmail")]
    public string? MainAddressEmail { get; set; }

    [JsonProperty("Address:MainAddressStreetNumber")]
    public string? MainAddressStreetNumber { get; set; }

    [JsonProperty("BusinessRelation:DefaultReferanceID")]
    public string? DefaultReferanceId { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a JSON object holding only the fields that are set: strings are skipped when null or
    /// empty, and the employee count when null. For example, a relation built with only a name and
    /// numberOfEmployees 0 serializes to just the Name key and the NumberOfEmployees key with 0, so
    /// an update leaves every other field out of the body.
    /// </summary>
    public string ToJson()
    {
        // Keys are the same strings as the JsonProperty attributes above, but this dictionary, not
        // the attributes, decides what ToJson emits.
        Dictionary<string, object?> staggeredValues = new();

        if (!string.IsNullOrEmpty(BusinessRelationID))
            staggeredValues.Add("BusinessRelation:BusinessRelationID", BusinessRelationID);
        if (!string.IsNullOrEmpty(OrganisationNo))
            staggeredValues.Add("BusinessRelation:OrganisationNo", OrganisationNo);
        if (!string.IsNullOrEmpty(Name))
            staggeredValues.Add("BusinessRelation:Name", Name);
        if (!string.IsNullOrEmpty(AddressName))
            staggeredValues.Add("Address:MainAddressAddressName", AddressName);
        if (NumberOfEmployees != null)
            staggeredValues.Add("BusinessRelation:NumberOfEmployees", NumberOfEmployees.Value);
        if (!string.IsNullOrEmpty(AddressOwnerName))
            staggeredValues.Add("Address:MainAddressAddressOwnerName", AddressOwnerName);
        if (!string.IsNullOrEmpty(Street))
            staggeredValues.Add("Address:MainAddressStreet", Street);
        if (!string.IsNullOrEmpty(City))
            staggeredValues.Add("vZipCodeData:MainAddressZipCodeDataCityname", City);
        if (!string.IsNullOrEmpty(ZipCode))
            staggeredValues.Add("vZipCodeData:MainAddressZipCodeDataZipname", ZipCode);
        if (!string.IsNullOrEmpty(CountryID))
            staggeredValues.Add("vZipCodeData:MainAddressZipCodeDataFK_CountryID", CountryID);
        if (!string.IsNullOrEmpty(LanguageId))
            staggeredValues.Add("BusinessRelation:FK_LanguageId", LanguageId);
        if (!string.IsNullOrEmpty(UniqueExternalId))
            staggeredValues.Add("BusinessRelation:UniqueExternalId", UniqueExternalId);
        if (!string.IsNullOrEmpty(MainAddressPhone))
            staggeredValues.Add("Address:MainAddressPhone", MainAddressPhone);
        if(!string.IsNullOrEmpty(MainAddressEmail))
            staggeredValues.Add("Address:MainAddressEmail", MainAddressEmail);
        if(!string.IsNullOrEmpty(MainAddressStreetNumber))
            staggeredValues.Add("Address:MainAddressStreetNumber", MainAddressStreetNumber);
        if(!string.IsNullOrEmpty(DefaultReferanceId))
            staggeredValues.Add("BusinessRelation:DefaultReferanceID", DefaultReferanceId);
        
        // Drops any null value and any DateTime equal to DateTime.MinValue before serializing; the
        // same filter appears in the address and document receiver models.
        return JsonConvert.SerializeObject(staggeredValues.Where(kv => kv.Value != null && (kv.Value is not DateTime dt || dt != DateTime.MinValue)).ToDictionary(kv => kv.Key, kv => kv.Value), new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        });
    }

    #endregion
    
    #region Factory
    
    /// <summary>
    /// Nested in BusinessRelation, so callers write
    /// BusinessRelation.BusinessRelationFactory.Create.
    /// </summary>
    public static class BusinessRelationFactory
    {
        /// <summary>
        /// Every argument defaults to null and none is validated, so Create() with no arguments
        /// yields a record whose ToJson output is an empty object {}.
        /// </summary>
        public static BusinessRelation Create(string? businessRelationID = null, string? organisationNo = null, string? name = null, 
            int? numberOfEmployees = null, string addressOwnerName = null, string street = null, string city = null, 
            string zipCode = null, string countryID = null, string languageId = null, string addressName = null, 
            string uniqueExternalId = null, string mainAddressPhone = null, string mainAddressEmail = null,
            string mainAddressStreetNumber = null, string defaultReferanceId = null)
        {
            return new BusinessRelation
            {
                BusinessRelationID = businessRelationID,
                OrganisationNo = organisationNo,
                Name = name,
                NumberOfEmployees = numberOfEmployees,
                AddressOwnerName = addressOwnerName,
                Street = street,
                City = city,
                ZipCode = zipCode,
                CountryID = countryID,
                LanguageId = languageId,
                AddressName = addressName,
                UniqueExternalId = uniqueExternalId,
                MainAddressPhone = mainAddressPhone,
                MainAddressEmail = mainAddressEmail,
                MainAddressStreetNumber = mainAddressStreetNumber,
                DefaultReferanceId = defaultReferanceId
            };
        }
    }
    #endregion
}
