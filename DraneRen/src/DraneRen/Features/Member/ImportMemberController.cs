/*
 * Imports members from an XML file and, depending on a flag set at construction, either only
 * validates them or also creates or updates matching customer records in the ERP through injected
 * service providers. ImportFile resolves the providers, LoadXML fills Members, and one of two
 * loops validates each member and converts it with CreateFrom into a CustomerDTO. In the full
 * path, UpdateOrCreateCustomer then runs either a create chain or an update chain covering the
 * business relation, customer, addresses, contact person, communication forms and document
 * receiver. Each member a loop reaches leaves one SyncCustomerResult in Results, which
 * GetFailedValidations filters afterwards. Every provider call is an async method run to
 * completion on the calling thread.
 */
using BELNOLIO.VismaBusiness.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using DraneRen.Common.Helpers;
using DraneRen.Controllers;
using DraneRen.Features.Member.Models;
using DraneRen.Helpers;
using DraneRen.Models;
using DraneRen.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AddressDTO = DraneRen.Features.Member.Models.AddressDTO;
using BusinessRelationAddress = Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models.BusinessRelationAddress;
using CommunicationFormFactory = Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models.CommunicationForm.CommunicationFormFactory;
using MemberModel = DraneRen.Models.MemberModel;

namespace DraneRen.Features.Member
{
    public class ImportMemberController : ImportJobController
    {
        DataTypes.Job job;
        bool fullImport;
        /// <summary>
        /// The provider fields stay null until ImportFile resolves them through ServiceLocator, so
        /// the public CreateOrUpdate methods depend on ImportFile having run first.
        /// </summary>
        ICustomerProvider customerProvider;
        ICustomerBusinessProvider customerBusinessProvider;
        IBusinessRelationProvider businessRelationProvider;
        IBusinessRelationAddressProvider businessRelationAddressProvider;
        ICommunicationFormProvider communicationFormProvider;
        IContactPersonProvider contactPersonProvider;
        IBusinessRelationDocumentReceiverProvider businessRelationDocumentReceiverProvider;
        /// <summary>
        /// Nothing here clears this list, so a second ImportFile call on the same instance appends
        /// its results to those of the first.
        /// </summary>
        internal List<SyncCustomerResult> Results = new List<SyncCustomerResult>();
        /// <summary>
        /// fullImport is read in ImportFile to choose between writing to the ERP and only
        /// validating; the job is only stored.
        /// </summary>
        public ImportMemberController(DataTypes.Job sourcejob, bool fullImport)
        {
            job = sourcejob;
            this.fullImport = fullImport;
        }
        public void Check()
        {
        }
        public void Import()
        {
        }

        /// <summary>
        /// LoadXML sets this from the parsed file. ImportFile returns early when it is null or
        /// empty, so both loops can assume it holds at least one member.
        /// </summary>
        internal MemberModel[] Members { get; set; }
        /// <summary>
        /// Providers are resolved before loading so they are ready when the full-import path starts
        /// calling them. An exception from reading or parsing the file passes through to the caller
        /// after LoadXML logs it.
        /// </summary>
        internal override void ImportFile(string filename)
        {
            customerBusinessProvider = ServiceLocator.GetService<ICustomerBusinessProvider>();
            businessRelationProvider = ServiceLocator.GetService<IBusinessRelationProvider>();
            businessRelationAddressProvider = ServiceLocator.GetService<IBusinessRelationAddressProvider>();
            communicationFormProvider = ServiceLocator.GetService<ICommunicationFormProvider>();
            contactPersonProvider = ServiceLocator.GetService<IContactPersonProvider>();
            customerProvider = ServiceLocator.GetService<ICustomerProvider>();
            businessRelationDocumentReceiverProvider = ServiceLocator.GetService<IBusinessRelationDocumentReceiverProvider>();
            LoadAndConvertModel(filename);
            // An empty or missing member list ends the import silently: no progress events start
            // and no results are added.
            if (Members == null || !Members.Any())
            {
                return;
            }
            LogController.Instance.NewMessage("Läser in data.");
            if (fullImport)
            {
                ImportFileWithUpdateToErp();
            }
            else
            {
                ImportFileWithOnlyValidation();
            }
        }

        protected void LoadAndConvertModel(string filename)
        {
            LogController.Instance.NewMessage("Behandlar fil.");
            LoadXML(filename);
        }

        protected void ImportFileWithUpdateToErp()
        {
            // The progress total is the member count, and the finally block steps once per member,
            // so the totals stay in step even when a member fails validation.
            LogController.Instance.ProgressEventBegin(Members.Count());
            foreach (var member in Members)
            {
                var syncCustomerResult = new SyncCustomerResult();
                // There is no catch here. An exception from Validate or CreateFrom still adds the
                // result and steps progress in finally, but then it leaves the loop and the
                // remaining members are not processed. ERP failures do not escape, because
                // UpdateOrCreateCustomer catches them.
                try
                {
                    List<CustomerValidationError> errors = new List<CustomerValidationError>();
                    errors.AddRange(Validator.CustomerValidator.Validate(member));
                    // Any validation error stops this member before conversion. Its result carries
                    // the member but no VbsMember, and continue still runs the finally block, so
                    // the result is recorded.
                    if (errors.ToArray().Count() > 0)
                    {
                        syncCustomerResult.Message = "Valideringsfel";
                        syncCustomerResult.Member = member;
                        syncCustomerResult.Result = SyncResults.ValidationFailure;
                        syncCustomerResult.ValidationErrors = errors.ToArray();
                        foreach (var error in errors)
                        {
                            LogController.Instance.NewMessage(error.Message);
                        }
                        continue;
                    }
                    var customerDto = CreateFrom(member);
                    syncCustomerResult.Member = member;
                    syncCustomerResult.VbsMember = customerDto;
                    syncCustomerResult.ValidationErrors = new CustomerValidationError[0];
                    // The returned object replaces everything set above. It copies only Member and
                    // VbsMember, and its ValidationErrors is null on success and holds a single
                    // error after a failure.
                    syncCustomerResult = UpdateOrCreateCustomer(syncCustomerResult, customerDto);
                    // Only the catch path of UpdateOrCreateCustomer sets errors. A failed create
                    // or update is therefore relabelled here as ValidationFailure, and the
                    // exception text in Message is replaced by Valideringsfel. Such members then
                    // also appear in GetFailedValidations.
                    if (syncCustomerResult.ValidationErrors != null && syncCustomerResult.ValidationErrors.Any())
                    {
                        syncCustomerResult.Message = "Valideringsfel";
                        syncCustomerResult.Result = SyncResults.ValidationFailure;
                        syncCustomerResult.ValidationErrors = syncCustomerResult.ValidationErrors;
                    }
                }
                finally
                {
                    Results.Add(syncCustomerResult);
                    LogController.Instance.ProgressEventStep(1);
                }   
            }
        }

        /// <summary>
        /// Looks up the customer whose business relation id equals the DTO's CustomerID, then runs
        /// the create chain or the update chain. It returns a fresh result with the outcome, and
        /// any exception from either chain is turned into a failure result rather than thrown.
        /// </summary>
        private SyncCustomerResult UpdateOrCreateCustomer(SyncCustomerResult result, Features.Member.Models.CustomerDTO customerDto)
        {
            var settings = Globals.Instance.Settings.VbsConnectionSettings;
            try
            {
                // CreateFrom gives CustomerID and BusinessRelationID the same value, so this
                // filter finds customers on the member's own business relation. Task.Run with
                // GetAwaiter().GetResult() blocks until the async call ends, keeps the await off
                // the caller's synchronization context, and rethrows the original exception
                // instead of an AggregateException.
                var customers = Task.Run(async () => { return await customerProvider.ListAsync(new List<FilterParameter>() { new FilterParameter { Field = "Customer:FK_BusinessRelationId", Operator = Operator.Equals, Value = customerDto.CustomerID } }); }).GetAwaiter().GetResult();
                Belnolio.Figurator.Libs.Sdk.Features.Customer.Models.Customer customer = null;
                // Only exactly one match counts as an existing customer. Zero matches, or two or
                // more, both lead to the create path.
                if(customers.Count == 1)
                {
                    customer = customers.First();
                }

                if (customer == null)
                {
                    CreateCustomer(customerDto);
                    LogController.Instance.NewMessage($"Skapade kund: {customerDto.BusinessRelationID} - {customerDto.CompanyName}");
                    return new SyncCustomerResult
                    {
                        Message = "Kund skapad",
                        Result = SyncResults.Add,
                        Member = result.Member,
                        VbsMember = result.VbsMember
                    };
                }
                else
                {
                    // In the update chain the fetched customer is written first.
                    // CreateOrUpdateBusinessRelation can still create the business relation if it
                    // is missing, and the addresses are looked up and then updated or created.
                    CreateOrUpdateCustomer(customerDto, settings, customer);
                    CreateOrUpdateBusinessRelation(customerDto, settings);
                    CreateOrUpdatePropertiesInBusinessRelationAddresses(customerDto, settings);
                    var contactPersonId = CreateOrUpdateContactPerson(customerDto, settings);
                    // A null id means a contact person with the same full name already exists.
                    // Communication forms are only added alongside a newly created contact person.
                    if (contactPersonId != null)
                    {
                        CreateCommunicationForms(customerDto, contactPersonId, settings);
                    }
                    CreateOrUpdateBusinessRelationDocumentReceiver(customerDto, settings);
                    LogController.Instance.NewMessage($"Ändrade kund: {customerDto.BusinessRelationID} - {customerDto.CompanyName}");
                    return new SyncCustomerResult
                    {
                        Message = "Kund uppdaterad",
                        Result = SyncResults.Edit,
                        Member = result.Member,
                        VbsMember = result.VbsMember
                    };
                }
            }
            catch (Exception e)
            {
                // This covers provider errors, a CustomerReminderSettingID that Guid.Parse
                // rejects, and null addresses. Steps that already succeeded in the chain stay
                // applied, because nothing here undoes them.
                return new SyncCustomerResult {
                    Message = e.Message,
                    Result = SyncResults.UpdateFailure,
                    Member = result.Member,
                    VbsMember = result.VbsMember,
                    ValidationErrors = new[]{ new CustomerValidationError { Message = "Kunde inte uppdatera eller skapa kund" } }};
            }
        }

        /// <summary>
        /// Fetches the business relation by the DTO's id. If it is missing, the method creates it
        /// from the delivery address and settings; otherwise it overwrites a subset of fields and
        /// puts it back. Both paths read DeliveryAddress, so that address must be non-null. Neither
        /// caller in this class uses the return value.
        /// </summary>
        public BusinessRelation CreateOrUpdateBusinessRelation(CustomerDTO customer, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings)
        {
            var businessRelation = Task.Run(async () => { return await businessRelationProvider.GetAsync(customer.BusinessRelationID); }).GetAwaiter().GetResult();

            if (businessRelation == null)
            {
                // OrganisationNo and BusinessRelationID both receive the DTO's BusinessRelationID.
                // The street text comes from FormatAddress with Address2 first and Address second,
                // and the separate street number is left empty.
                var businessRelationToCreate = new BusinessRelation
                {
                    BusinessRelationID = customer.BusinessRelationID,
                    LanguageId = settings.LanguageId,
                    City = customer.DeliveryAddress.City,
                    ZipCode = customer.DeliveryAddress.PostalCode,
                    Street = StreetAddressHelper.FormatAddress(
                           customer.DeliveryAddress.Address2,
                           customer.DeliveryAddress.Address),
                    MainAddressEmail = customer.Email,
                    AddressOwnerName = customer.CompanyName,
                    CountryID = settings.CountryId,
                    AddressName = customer.CompanyName,
                    MainAddressPhone = customer.Phone,
                    MainAddressStreetNumber = string.Empty,
                    OrganisationNo = customer.BusinessRelationID,
                    Name = customer.CompanyName
                };

                var businessRelationResponse = Task.Run(async () => { return await businessRelationProvider.CreateAsync(businessRelationToCreate); }).GetAwaiter().GetResult();
                // The record is read back by the id in the create response, so the return value is
                // the stored record and not the object that was sent.
                businessRelation = Task.Run(async () => { return await businessRelationProvider.GetAsync(businessRelationResponse.BusinessRelationId); }).GetAwaiter().GetResult();

                return businessRelation;
            }
            // The update touches only email, phone, country, language and the delivery-address
            // fields. Name, organisation number and address names keep their stored values.
            businessRelation.MainAddressEmail = customer.Email;
            businessRelation.MainAddressPhone = customer.Phone;
            businessRelation.CountryID = settings.CountryId;
            businessRelation.LanguageId = settings.LanguageId;
            businessRelation.Street = StreetAddressHelper.FormatAddress(customer.DeliveryAddress.Address2, customer.DeliveryAddress.Address);
            businessRelation.City = customer.DeliveryAddress.City;
            businessRelation.ZipCode = customer.DeliveryAddress.PostalCode;

            Task.Run(async () => { await businessRelationProvider.PutAsync(customer.BusinessRelationID, businessRelation); }).GetAwaiter().GetResult();
            return businessRelation;
        }

        public void CreateOrUpdateBusinessRelationDocumentReceiver(CustomerDTO customer, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings)
        {
            // Only receivers whose DocumentType and DocumentDeliveryMethod both equal 1 are
            // fetched. These are the same values the create below uses, so the method only ever
            // sees and manages receivers of that kind.
            var businessrelationDocumentReceivers = Task.Run(async () => { return await businessRelationDocumentReceiverProvider.GetAsync(customer.BusinessRelationID,
               new List<FilterParameter>()
        {
            new FilterParameter()
            {
                Field = "BusinessRelationDocumentReceiver:DocumentType",
                Operator = Operator.Equals,
                Value = "1"
            },
            new FilterParameter()
            {
                Field = "BusinessRelationDocumentReceiver:DocumentDeliveryMethod",
                Operator = Operator.Equals,
                Value = "1"
            }
        }); }).GetAwaiter().GetResult();
            // Title holds the invoice email from CreateFrom and is an empty string when the member
            // has none. An empty Title removes every matching receiver and creates nothing.
            if (string.IsNullOrEmpty(customer.Title))
            {
                if (businessrelationDocumentReceivers.Any())
                {
                    foreach (var businessRelationDocumentReceiver in businessrelationDocumentReceivers)
                    {
                        Task.Run(async () => { await businessRelationDocumentReceiverProvider.DeleteAsync(customer.BusinessRelationID, businessRelationDocumentReceiver.Id.ToString()); }).GetAwaiter().GetResult();
                    }
                }
                return;
            }
            // With no matching receiver, a single one is created that holds Title as its value,
            // owned by the business relation.
            if (!businessrelationDocumentReceivers.Any())
            {
                var businessRelationDocumentReceiverTobeCreated = new BusinessRelationDocumentReceiver
                {
                    DocumentDeliveryMethod = 1,
                    DocumentType = 1,
                    DocumentReceiverValue = customer.Title,
                    OwnerId = customer.BusinessRelationID,
                    OwnerType = 0
                };
                Task.Run(async () => { await businessRelationDocumentReceiverProvider.CreateAsync(customer.BusinessRelationID, businessRelationDocumentReceiverTobeCreated); }).GetAwaiter().GetResult();
                return;
            }
            // When two or more matching receivers exist, all of them are left untouched, and Title
            // is not written to any of them.
            if(businessrelationDocumentReceivers.Count > 1)
            {
                return;
            }
            var businessRelationDocumentReceiverToUpdate = businessrelationDocumentReceivers.First();
            // An unchanged value skips the PutAsync call, so re-importing the same member sends
            // nothing for the receiver.
            if (businessRelationDocumentReceiverToUpdate.DocumentReceiverValue == customer.Title)
            {
                return;
            }

            businessRelationDocumentReceiverToUpdate.DocumentReceiverValue = customer.Title;
            Task.Run(async () => { await businessRelationDocumentReceiverProvider.PutAsync(customer.BusinessRelationID, businessRelationDocumentReceiverToUpdate.Id.ToString(), businessRelationDocumentReceiverToUpdate); }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Makes sure the business relation has a default invoice address and a default delivery
        /// address. An existing default is updated in place from the DTO, and a missing one is
        /// built from the DTO and created.
        /// </summary>
        public void CreateOrUpdatePropertiesInBusinessRelationAddresses(CustomerDTO customer, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings)
        {
            var businessRelationAddresses = Task.Run(async () => { return await businessRelationAddressProvider.ListAsync(customer.BusinessRelationID); }).GetAwaiter().GetResult();

            // Because of the && short-circuit, IsDefault.Value is read only for addresses of the
            // matching type. A matching address whose IsDefault is null throws
            // InvalidOperationException. If several defaults of one type exist, the first one
            // wins.
            var defaultInvoiceAddress = businessRelationAddresses.FirstOrDefault(x => x.AddressType == (int)AddressTypeENUM.Fakturaadress && x.IsDefault.Value);
            var defaultDeliveryAddress = businessRelationAddresses.FirstOrDefault(x => x.AddressType == (int)AddressTypeENUM.Leveransadress && x.IsDefault.Value);
            if (defaultInvoiceAddress != null)
            {
                CreateOrUpdateBusinessRelationAddress(defaultInvoiceAddress, customer, settings, true);

            }
            else
            {
                // A newly built invoice address takes customer.Email, whereas the update path
                // below writes customer.Title into an existing invoice address.
                var businessRelationAddress = new BusinessRelationAddress
                {
                    AddressEmail = customer.Email,
                    AddressPhone = customer.Phone,
                    Street = StreetAddressHelper.FormatAddress(customer.InvoiceAddress.Address2, customer.InvoiceAddress.Address),
                    StreetNumber = string.Empty,
                    CityName = customer.InvoiceAddress.City,
                    ZipName = customer.InvoiceAddress.PostalCode,
                    CountryID = settings.CountryId,
                    AddressOwnerName = customer.CompanyName,
                    AddressName = customer.CompanyName,
                    AddressType = (int)AddressTypeENUM.Fakturaadress,
                    IsDefault = true,
                    BusinessRelationID = customer.BusinessRelationID
                };
                CreateOrUpdateBusinessRelationAddress(businessRelationAddress, customer, settings, true, true);
            }


            if (defaultDeliveryAddress != null)
            {
                CreateOrUpdateBusinessRelationAddress(defaultDeliveryAddress, customer, settings, false);
            }
            else
            {
                var businessRelationAddress = new BusinessRelationAddress
                {
                    AddressEmail = customer.Email,
                    AddressPhone = customer.Phone,
                    Street = StreetAddressHelper.FormatAddress(customer.DeliveryAddress.Address2, customer.DeliveryAddress.Address),
                    StreetNumber = string.Empty,
                    CityName = customer.DeliveryAddress.City,
                    ZipName = customer.DeliveryAddress.PostalCode,
                    CountryID = settings.CountryId,
                    AddressOwnerName = customer.CompanyName,
                    AddressName = customer.CompanyName,
                    AddressType = (int)AddressTypeENUM.Leveransadress,
                    IsDefault = true,
                    BusinessRelationID = customer.BusinessRelationID
                };
               CreateOrUpdateBusinessRelationAddress(businessRelationAddress, customer, settings, false, true);
            }

        }

        /// <summary>
        /// With shouldCreate set, the method posts the address exactly as the caller built it.
        /// Otherwise it overwrites the fetched address with DTO and settings values and puts it
        /// back under its own Id. invoiceAddress chooses which DTO address and which email the
        /// update uses.
        /// </summary>
        public void CreateOrUpdateBusinessRelationAddress(BusinessRelationAddress businessRelationAddress, CustomerDTO customer, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings, bool invoiceAddress, bool shouldCreate = false)
        {
            var address = invoiceAddress
                    ? customer.InvoiceAddress
                    : customer.DeliveryAddress;
            // None of the assignments below run on the create path, so the invoiceAddress flag has
            // no effect there.
            if (shouldCreate)
            {
                Task.Run(async () => { await businessRelationAddressProvider.CreateAsync(businessRelationAddress.BusinessRelationID, businessRelationAddress); }).GetAwaiter().GetResult();
                return;
            }
            // On update, the invoice address gets Title and the delivery address gets Email. For
            // example, a member with Epost "a@x" and an empty Epostfaktura has an existing invoice
            // address email set to "", while a newly created invoice address would get "a@x".
            businessRelationAddress.AddressEmail = invoiceAddress ? customer.Title : customer.Email;
            businessRelationAddress.AddressPhone = customer.Phone;
            businessRelationAddress.Street = StreetAddressHelper.FormatAddress(
                           address.Address2,
                           address.Address);
            businessRelationAddress.StreetNumber = string.Empty;
            businessRelationAddress.CityName = invoiceAddress
                    ? customer.InvoiceAddress.City
                    : customer.DeliveryAddress.City;
            businessRelationAddress.ZipName = invoiceAddress
                    ? customer.InvoiceAddress.PostalCode
                    : customer.DeliveryAddress.PostalCode;
            businessRelationAddress.CountryID = settings.CountryId;
            businessRelationAddress.AddressOwnerName = customer.CompanyName;
            businessRelationAddress.AddressName = customer.CompanyName;
            // The put is keyed by the fetched address's Id, so this path requires an address read
            // from the provider rather than one built locally.
            Task.Run(async () => { await businessRelationAddressProvider.PutAsync(customer.BusinessRelationID, businessRelationAddress.Id.ToString(), businessRelationAddress); }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Runs the full create chain for a customer with no match. The business relation is
        /// created first, and the customer is then posted under that BusinessRelationID. Unlike the
        /// update chain, both addresses are always created without first looking for existing ones.
        /// </summary>
        protected void CreateCustomer(CustomerDTO customerDto)
        {
            var settings = Globals.Instance.Settings.VbsConnectionSettings;
            CreateOrUpdateBusinessRelation(customerDto, settings);
            CreateOrUpdateCustomer(customerDto, settings);
            CreateBusinessRelationAddresses(customerDto, settings);
            var contactPersonId = CreateOrUpdateContactPerson(customerDto, settings);
            if (contactPersonId != null)
            {
                CreateCommunicationForms(customerDto, contactPersonId, settings);
            }
            CreateOrUpdateBusinessRelationDocumentReceiver(customerDto, settings);
        }

        /// <summary>
        /// A null customer means create: a new record is built from the DTO and settings and posted
        /// under the business relation. Otherwise the fetched record is overwritten with the same
        /// values and put back under its original CustomerID. Guid.Parse throws FormatException
        /// when CustomerReminderSettingID is not a valid GUID.
        /// </summary>
        public void CreateOrUpdateCustomer(CustomerDTO customerDto, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings, Belnolio.Figurator.Libs.Sdk.Features.Customer.Models.Customer customer = null)
        {
            if (customer == null)
            {
                // Name, contact data, freight forwarder and group come from the DTO. Currency,
                // language, payment, tax, posting and reminder settings come from the connection
                // settings, and every FF_ date and flag is set to null.
                var customerToCreate = new Belnolio.Figurator.Libs.Sdk.Features.Customer.Models.Customer()
                {
                    BusinessRelationID = customerDto.BusinessRelationID,
                    CompanyName = customerDto.CompanyName,
                    CompanyShortName = customerDto.CompanyShortName,
                    CurrencyID = settings.CurrencyId,
                    LanguageID = settings.LanguageId,
                    FF_Epost = customerDto.Email,
                    FF_Mobil = customerDto.Phone,
                    ContactPersonValue = customerDto.ReferencePerson,
                    FreightForwarderID = customerDto.FreightForwarderID,
                    CustomerGroupID = customerDto.CustomerGroupID,
                    PaymentTermId = settings.PaymentTermId,
                    TaxContextId = settings.TaxContextId,
                    PostingCodeId = settings.PostingCodeId,
                    CustomerReminderSettingId = Guid.Parse(settings.CustomerReminderSettingID),
                    PostingProfileID = settings.PostingProfileID,
                    TaxRateId = settings.TaxRateId,
                    PaymentMethodId = settings.PaymentMethodId,
                    FF_FromDate = null,
                    FF_ToDate = null,
                    FF_InvoiceDate = null,
                    FF_NewCompany = null,
                    FF_PaymentDate = null,
                    FF_Turnover = null,
                    FF_Newspaper = null,
                    FF_FTax = null,
                    FF_GDPR = null,
                    FF_SixMonth = null,
                    FF_RegistrationDate = null
                };
                // The create goes through customerBusinessProvider keyed by the business relation
                // id, and the response is discarded.
                Task.Run(async () => { return await customerBusinessProvider.PostAsync(customerDto.BusinessRelationID, customerToCreate); }).GetAwaiter().GetResult();
            }
            else
            {
                // The id is saved before it is cleared on the object, so it travels only as the
                // PutAsync key and the body carries a null CustomerID.
                var customerId = customer.CustomerID;
                customer.BusinessRelationID = customerDto.BusinessRelationID;
                customer.CustomerID = null;
                customer.CompanyShortName = customerDto.CompanyShortName;
                customer.CompanyName = customerDto.CompanyName;
                customer.FreightForwarderID = customerDto.FreightForwarderID;
                customer.CustomerGroupID = customerDto.CustomerGroupID;
                customer.FF_Epost = customerDto.Email;
                customer.FF_Mobil = customerDto.Phone;
                customer.ContactPersonValue = customerDto.ReferencePerson;
                customer.CurrencyID = settings.CurrencyId;
                customer.LanguageID = settings.LanguageId;
                customer.PaymentTermId = settings.PaymentTermId;
                customer.TaxContextId = settings.TaxContextId;
                customer.PostingCodeId = settings.PostingCodeId;
                customer.CustomerReminderSettingId = Guid.Parse(settings.CustomerReminderSettingID);
                customer.PostingProfileID = settings.PostingProfileID;
                customer.TaxRateId = settings.TaxRateId;
                customer.PaymentMethodId = settings.PaymentMethodId;
                // These fields are cleared on every update, which overwrites whatever values the
                // stored customer had.
                customer.FF_FromDate = null;
                customer.FF_ToDate = null;
                customer.FF_InvoiceDate = null;
                customer.FF_NewCompany = null;
                customer.FF_PaymentDate = null;
                customer.FF_Turnover = null;
                customer.FF_Newspaper = null;
                customer.FF_FTax = null;
                customer.FF_GDPR = null;
                customer.FF_SixMonth = null;
                customer.FF_RegistrationDate = null;

                Task.Run(async () => { await customerProvider.PutAsync(customerId, customer); }).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Creates a default delivery address and then a default invoice address, both using
        /// customerDto.Email. Both calls pass shouldCreate as true, so the false invoiceAddress
        /// argument on the invoice call does not change what is posted.
        /// </summary>
        private void CreateBusinessRelationAddresses(CustomerDTO customerDto, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings)
        {
            var businessRelationAddress = new BusinessRelationAddress()
            {
                AddressEmail = customerDto.Email,
                AddressPhone = customerDto.Phone,
                Street = StreetAddressHelper.FormatAddress(customerDto.DeliveryAddress.Address2, customerDto.DeliveryAddress.Address),
                StreetNumber = string.Empty,
                CityName = customerDto.DeliveryAddress.City,
                ZipName = customerDto.DeliveryAddress.PostalCode,
                CountryID = settings.CountryId,
                AddressOwnerName = customerDto.CompanyName,
                AddressName = customerDto.CompanyName,
                AddressType = (int)AddressTypeENUM.Leveransadress,
                IsDefault = true,
                BusinessRelationID = customerDto.BusinessRelationID
            };
            CreateOrUpdateBusinessRelationAddress(businessRelationAddress, customerDto, settings, false, true);
            var invoiceAddress = new BusinessRelationAddress
            {
                AddressEmail = customerDto.Email,
                AddressPhone = customerDto.Phone,
                Street = StreetAddressHelper.FormatAddress(customerDto.InvoiceAddress.Address2, customerDto.InvoiceAddress.Address),
                StreetNumber = string.Empty,
                CityName = customerDto.InvoiceAddress.City,
                ZipName = customerDto.InvoiceAddress.PostalCode,
                CountryID = settings.CountryId,
                AddressOwnerName = customerDto.CompanyName,
                AddressName = customerDto.CompanyName,
                AddressType = (int)AddressTypeENUM.Fakturaadress,
                IsDefault = true,
                BusinessRelationID = customerDto.BusinessRelationID
            };
            CreateOrUpdateBusinessRelationAddress(invoiceAddress, customerDto, settings, false, true);
        }

        private void CreateCommunicationForms(CustomerDTO customer, string contactPersonId, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings)
        {
            //create commform mail
            var emailCommunication = CommunicationFormFactory.Create(settings.EmailCommunicationId, settings.CountryId, customer.Email, null, null, contactPersonId);
            // The settings' EmailCommunicationId and MobileCommunicationId select the form type,
            // and both forms are linked to the given contact person on the business relation.
            Task.Run(async () => { await communicationFormProvider.CreateAsync(customer.BusinessRelationID, emailCommunication); }).GetAwaiter().GetResult();

            //create mobile phone
            var phoneCommunication = CommunicationFormFactory.Create(settings.MobileCommunicationId, settings.CountryId, customer.Phone, null, null, contactPersonId);
            // The mobile form carries customer.Phone; the DTO's Mobile value is not used here.
            Task.Run(async () => { return await communicationFormProvider.CreateAsync(customer.BusinessRelationID, phoneCommunication); }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns the id of a newly created contact person, or null when one with the same full
        /// name already exists. An existing person is never changed.
        /// </summary>
        private string CreateOrUpdateContactPerson(CustomerDTO customer, BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings)
        {
            var contactPersons = Task.Run(async () => { return await contactPersonProvider.GetAsync(customer.BusinessRelationID); }).GetAwaiter().GetResult();
            // The name is split on single spaces. "A B C" gives firstName "A" and middleName "B",
            // and "C" is not used. A null ReferencePerson throws here, and an empty one gives
            // firstName "".
            var contactPersonNames = customer.ReferencePerson.Split(' ');
            var firstName = contactPersonNames[0];
            var middleName = contactPersonNames.Length > 1 ? contactPersonNames[1] : null;
            // The whole ReferencePerson string must equal FullName exactly for a match, so any
            // difference in spacing leads to a new contact person being created.
            if (contactPersons.FirstOrDefault(cp => customer.ReferencePerson == cp.FullName) != null)
            {
                return null;
            }
            // The second token goes in the argument named middleName. The returned ContactPersonId
            // is what CreateCommunicationForms links the forms to.
            var contactPerson = ContactPerson.ContactPersonFactory.Create(customer.BusinessRelationID, null, firstName, "", "", middleName);
            var response = Task.Run(async () => { return await contactPersonProvider.CreateAsync(customer.BusinessRelationID, contactPerson); }).GetAwaiter().GetResult();
            return response.ContactPersonId;

        }

        /// <summary>
        /// Runs the same validation and conversion as the full import but sends nothing to the ERP,
        /// so this dry run fills Results and the log only.
        /// </summary>
        protected void ImportFileWithOnlyValidation()
        {
            LogController.Instance.ProgressEventBegin(Members.Count());
            foreach (var member in Members)
            {
                List<CustomerValidationError> errors = new List<CustomerValidationError>();
                SyncCustomerResult syncCustomerResult = new SyncCustomerResult();
                try
                {
                    errors.AddRange(Validator.CustomerValidator.Validate(member));
                    if (errors.ToArray().Any())
                    {
                        syncCustomerResult.Message = "Valideringsfel";
                        syncCustomerResult.Result = SyncResults.ValidationFailure;
                        syncCustomerResult.ValidationErrors = errors.ToArray();
                        syncCustomerResult.Member = member;
                        foreach (var error in errors)
                        {
                            LogController.Instance.NewMessage(error.Message);
                        }
                        continue;
                    }
                    // The DTO is built only so the result can show what would be sent.
                    var customerDto = CreateFrom(member);

                    syncCustomerResult.Member = member;
                    syncCustomerResult.VbsMember = customerDto;
                    syncCustomerResult.Message = "Validerad";
                    // A valid member is reported as Add with the message Validerad, even though
                    // nothing was created.
                    syncCustomerResult.Result = SyncResults.Add;
                }
                finally
                {
                    Results.Add(syncCustomerResult);
                    LogController.Instance.ProgressEventStep(1);
                }
            }
        }

        /// <summary>
        /// Maps a parsed member onto a CustomerDTO. Currency and language come from the connection
        /// settings, CompanyShortName comes from Medlemsnummer, and the organisation number
        /// supplies both CustomerID and BusinessRelationID.
        /// </summary>
        internal static CustomerDTO CreateFrom(MemberModel model)
        {
            var settings = Globals.Instance.Settings.VbsConnectionSettings;
            var customerDto = new CustomerDTO
            {
                CompanyShortName = model.Medlemsnummer,
                CurrencyID = settings.CurrencyId,
                LanguageID = settings.LanguageId,
                FF_FromDate = null,
                FF_ToDate = null
            };

            // The company name comes from the postal address, or from the invoice address when
            // there is no postal address. With neither address, it stays null.
            if (model.Postadress != null)
            {
                customerDto.CompanyName = model.Postadress.Foretagsnamn;
            }
            else if (model.FakturaAdress != null)
            {
                customerDto.CompanyName = model.FakturaAdress.Foretagsnamn;
            }
            // An address that the member lacks falls back to the other one, so a member sent with
            // only one address gets it in both places.
            if (model.HasPostAdress())
            {
                customerDto.DeliveryAddress = customerDto.CreateAddress(model.Postadress);
            }
            if (model.HasInvoiceAddress())
            {
                customerDto.InvoiceAddress = customerDto.CreateAddress(model.FakturaAdress);
            }
            // If the member has neither address, both stay null, and later steps that read
            // DeliveryAddress or InvoiceAddress throw.
            customerDto.DeliveryAddress = customerDto.DeliveryAddress ?? customerDto.InvoiceAddress;
            customerDto.InvoiceAddress = customerDto.InvoiceAddress ?? customerDto.DeliveryAddress;
            try
            {
                // A parsed number is written in its separator form to both ids, so the same
                // organisation number always maps to the same business relation key.
                var orgNr = OrgnoHelper.Parse(model.Organisationsnr);
                customerDto.CustomerID = orgNr.GetWithSeparator();
                customerDto.BusinessRelationID = orgNr.GetWithSeparator();
            }
            catch (Exception ex)
            {
                LogController.log.WarnFormat(
                    "Misslyckades att omvandla orgnr {0:s} : {1:s}",
                    model.Organisationsnr,
                    ex.Message);
                // When parsing fails, a warning is logged and the raw text is used for both ids,
                // so the member is still imported under that unformatted value.
                customerDto.CustomerID = model.Organisationsnr;
                customerDto.BusinessRelationID = model.Organisationsnr;
            }
            customerDto.ReferencePerson = model.Referensperson;
            customerDto.Mobile = model.Mobiltelefon;
            customerDto.Phone = model.Telefon;
            // Email falls back to Epostfaktura when Epost is blank, so it can still end up null or
            // blank if both are empty.
            if (!string.IsNullOrWhiteSpace(model.Epost))
            {
                customerDto.Email = model.Epost;
            }
            else
            {
                customerDto.Email = model.Epostfaktura;
            }
            // Title holds the invoice email or an empty string, never null. Its emptiness decides
            // whether the document receivers are deleted or written, and it becomes the email of
            // an existing invoice address on update.
            if (!string.IsNullOrWhiteSpace(model.Epostfaktura))
            {
                customerDto.Title = model.Epostfaktura;
            }
            else
            {
                customerDto.Title = string.Empty;
            }
            // Gratis_medlemskap equal to 1 gives "2". Any other value, including null through
            // GetValueOrDefault, gives "1".
            customerDto.FreightForwarderID = model.Gratis_medlemskap.GetValueOrDefault()==1 ? "2" : "1";


            customerDto.CustomerGroupID = model.Status.ToString();

            return customerDto;
        }

        /// <summary>
        /// Fills Members from the file, with one MemberModel per medlem element under the medlemmar
        /// element. Any failure is logged at debug level and rethrown, and in that case Members
        /// keeps its previous value.
        /// </summary>
        private void LoadXML(string filename)
        {
            try
            {
                // The file is decoded as ISO-8859-1, and the replacements below then correct text
                // in which UTF-8 å, ä and ö appear as two-character sequences.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filename, System.Text.Encoding.GetEncoding("ISO-8859-1")))
                {
                    var input = sr.ReadToEnd();
                    input = ReplaceMisformattedCharacters(input);
                    // The root element is filtered through ElementsIgnoreCase for "medlemmar", its
                    // children for "medlem", and each matching element goes to
                    // MemberModel.CreateFrom.
                    this.Members = System.Xml.Linq.XDocument.Parse(input)
                        .Elements().ElementsIgnoreCase("medlemmar")
                        .SelectMany(x => x.Elements()).ElementsIgnoreCase(
                        "medlem")
                        .ToArray()
                        .Select(item => item).Select(rawline => MemberModel.CreateFrom(rawline)).ToArray();
                }
            }
            catch (Exception ex)
            {
                LogController.log.Debug("LoadXML::", ex);
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }

        private string ReplaceMisformattedCharacters(string input)
        {
            // Only these three lowercase letters are mapped back. Other characters read the same
            // way are left as they are.
            return input.Replace("Ã¥","å").Replace("Ã¤", "ä").Replace("Ã¶","ö");
        }

        /// <summary>
        /// This includes members that failed validation and members whose ERP update failed, since
        /// the full-import loop relabels those as ValidationFailure.
        /// </summary>
        internal SyncCustomerResult[] GetFailedValidations()
        {
            return Results.Where(x => x.Result == SyncResults.ValidationFailure).ToArray();
        }

    }
}
