/*
 * Describes the JSON envelope that list endpoints return, with one property per entity collection.
 * Callers deserialize a response into it and read only the property for the entity they asked for,
 * as SmsRentalAgreementProvider.ListAsync does with RentalAgreements. Each JsonProperty attribute
 * fixes the JSON key that fills its property.
 */
using System.Collections.Generic;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Models;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Models;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Helpers;

public class EntityObjectContainer
{
    [JsonProperty("ServiceObjects")]
    public List<ServiceObject> ServiceObjects { get; set; }

    [JsonProperty("Products")]
    public List<Product> Products { get; set; }
        
    [JsonProperty("Countries")]
    public List<Country> Countries { get; set; }
        
    [JsonProperty("Currencies")]
    public List<Currency> Currencies { get; set; }
        
    [JsonProperty("Languages")]
    public List<Language> Languages { get; set; }
        
    /// <summary>
    /// This key is lowercase, unlike most keys here; the attribute, not the property name, decides
    /// which JSON key fills this list.
    /// </summary>
    [JsonProperty("communicationTypes")]
    public List<CommunicationType> CommunicationTypes { get; set; }
        
    /// <summary>
    /// A single customer object under the lowercase key customer, separate from the Customers list
    /// below, which binds the key Customers.
    /// </summary>
    [JsonProperty("customer")]
    public Features.Customer.Models.Customer Customer { get; set; }
        
    [JsonProperty("Customers")]
    public List<Features.Customer.Models.Customer> Customers { get; set; }
        
    [JsonProperty("SalesOrderJournal")]
    public SalesOrderJournal SalesOrderJournal { get; set; }
        
    [JsonProperty("CustomerTransactions")]
    public List<CustomerTransaction> CustomerTransactions { get; set; }
        
    [JsonProperty("RentalAgreements")]
    public List<SMSRentalAgreement> RentalAgreements { get; set; }
        
    [JsonProperty("BusinessRelations")]
    public List<BusinessRelation> BusinessRelations { get; set; }
        
    [JsonProperty("BusinessRelationAddreses")]
    public List<BusinessRelationAddress> BusinessRelationAddreses { get; set; }
        
    [JsonProperty("BusinessRelationDocumentReceivers")]
    public List<BusinessRelationDocumentReceiver> BusinessRelationDocumentReceivers { get; set; }
}
