/*
 * Models a communication form linked by id to a business relation or a contact person. The
 * constructor and setters are private, so an instance can only come from the nested factory, which
 * rejects a missing type id, country or value. ToJson then writes the set fields under
 * "CommunicationForm:" keys for the provider to post.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

public class CommunicationForm
{
    #region Constructors

    private CommunicationForm()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// These properties carry no JsonProperty attributes; the prefixed key names exist only in
    /// ToJson.
    /// </summary>
    public Guid? FK_CommunicationTypeID { get; private set; }
    public string? FK_CountryID { get; private set; }
    public string? Value { get; private set; }
    public string? Remark { get; private set; }
    public string? FK_BusinessRelationID { get; private set; }
    public string? FK_ContactPersonID { get; private set; }

    #endregion

    #region Methods

    /// <summary>
    /// Strings are skipped when null or empty and the type id when null; Newtonsoft writes the Guid
    /// in its standard hyphenated string form. Unlike the other models, no filter runs over the
    /// dictionary before serializing.
    /// </summary>
    public string ToJson()
    {
        Dictionary<string, object?> staggeredValues = new();

        if (FK_CommunicationTypeID != null)
            staggeredValues.Add("CommunicationForm:FK_CommunicationTypeID", FK_CommunicationTypeID.Value);
        if (!string.IsNullOrEmpty(FK_CountryID))
            staggeredValues.Add("CommunicationForm:FK_CountryID", FK_CountryID);
        if (!string.IsNullOrEmpty(Value))
            staggeredValues.Add("CommunicationForm:Value", Value);
        if (!string.IsNullOrEmpty(Remark))
            staggeredValues.Add("CommunicationForm:Remark", Remark);
        if (!string.IsNullOrEmpty(FK_BusinessRelationID))
            staggeredValues.Add("CommunicationForm:FK_BusinessRelationID", FK_BusinessRelationID);
        if (!string.IsNullOrEmpty(FK_ContactPersonID))
            staggeredValues.Add("CommunicationForm:FK_ContactPersonID", FK_ContactPersonID);
       

        return JsonConvert.SerializeObject(staggeredValues, new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore 
        });
    }

    #endregion

    #region Builder Pattern

    public static class CommunicationFormFactory
    {
        public static CommunicationForm Create(
            Guid? fk_CommunicationTypeID = null,
            string? fk_CountryID = null,
            string? value = null,
            string? remark = null,
            string? fk_BusinessRelationID = null,
            string? fk_ContactPersonID = null)
        {
            // The mandatory fields are the type id, the country and the value; an empty string
            // counts as missing, so an fk_CountryID of "" throws just as null does.
            if (fk_CommunicationTypeID == null || string.IsNullOrEmpty(fk_CountryID) || string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("Mandatory fields cannot be null or empty.");
            }

            var form = new CommunicationForm()
            {
                FK_CommunicationTypeID = fk_CommunicationTypeID, 
                FK_CountryID = fk_CountryID,
                Value = value,
                Remark = remark,
                FK_BusinessRelationID = fk_BusinessRelationID,
                FK_ContactPersonID = fk_ContactPersonID
            };

            return form;
        }
    }

    #endregion
}
