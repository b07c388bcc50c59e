using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Exceptions;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models.Line;
using Belnolio.Figurator.Libs.Sdk.Features.SMSServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Belnolio.Figurator.Libs.Shared.Exceptions;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Application.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Flurl.Http;
using Xunit;
using CrmContactPersons = Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Interface.IContactPersonProvider;
using ServicesCustomer = Belnolio.Figurator.Libs.Sdk.Features.Customer.Models.Customer;

namespace Sdk.Tests
{
    // Sign-in and the jobs of the services/* API, run through the providers against the REST API stand-in.
    [Collection("api")]
    public class ServicesApiJobTests
    {
        readonly ApiStandIn api;

        public ServicesApiJobTests(ApiStandIn api)
        {
            this.api = api;
            api.UseContext(api.Token);
        }

        /// <summary>
        /// Builds a one-condition filter (field equals value), the form most list calls here are
        /// given.
        /// </summary>
        static List<FilterParameter> Where(string field, string value) =>
            new List<FilterParameter> { new FilterParameter { Field = field, Value = value, Operator = Operator.Equals } };

        [Fact]
        public async Task SignIn_ReturnsTheToken_LaterCallsCarryIt_AndAWrongPasswordIsRefused()
        {
            // Signs in with the fixture's password and stores the returned token in the static
            // context. The Ping that follows must succeed with it.
            var signedIn = await api.Get<IAuthenticationProvider>().AuthenticateAsync(ApiStandIn.SignIn(ApiStandIn.Password));
            CustomContext.Set(CustomContext.Keys.AuthorizationToken, signedIn.Token);
            await api.Get<IApplicationProvider>().PingAsync();

            // With the token cleared, Ping must fail with a plain Exception whose message mentions
            // the bearer token.
            CustomContext.Set(CustomContext.Keys.AuthorizationToken, null);
            var refused = await Assert.ThrowsAsync<Exception>(() => api.Get<IApplicationProvider>().PingAsync());
            Assert.Contains("bearer token", refused.Message);
            // A wrong password surfaces as AuthenticationFailedException rather than a generic
            // exception.
            await Assert.ThrowsAsync<AuthenticationFailedException>(() => api.Get<IAuthenticationProvider>().AuthenticateAsync(ApiStandIn.SignIn("wrong")));
        }

        [Fact]
        public async Task BusinessRelation_WithAddressesReceiversFormsAndContactPersons()
        {
            var relations = api.Get<IBusinessRelationProvider>();
            // The server-assigned BusinessRelationId keys every child call in this test.
            var id = (await relations.CreateAsync(BusinessRelation.BusinessRelationFactory.Create(organisationNo: "556677-8899", name: "Acme AB"))).BusinessRelationId;
            var relation = await relations.GetAsync(id);
            relation.Name = "Acme Sverige AB";
            await relations.PutAsync(id, relation);
            // The rename is verified through a list filtered on organisation number, which must
            // find exactly this relation.
            Assert.Equal("Acme Sverige AB", Assert.Single(await relations.ListAsync(Where("BusinessRelation:OrganisationNo", "556677-8899"))).Name);

            var addresses = api.Get<IBusinessRelationAddressProvider>();
            // The create returns the address id as a string. The listed address's Id must match it
            // after ToString.
            var addressId = (await addresses.CreateAsync(id, BusinessRelationAddress.BusinessRelationAddressFactory.Create(addressType: 40, street: "Storgatan 1"))).BusinessRelationAddressID;
            var address = Assert.Single(await addresses.ListAsync(id));
            address.Street = "Storgatan 2";
            await addresses.PutAsync(id, addressId, address);
            Assert.Equal(addressId, Assert.Single(await addresses.ListAsync(id)).Id.ToString());
            // The second list call re-reads the server, so the new street shows the PUT was
            // stored.
            Assert.Equal("Storgatan 2", (await addresses.ListAsync(id))[0].Street);

            var receivers = api.Get<IBusinessRelationDocumentReceiverProvider>();
            var receiverId = (await receivers.CreateAsync(id, BusinessRelationDocumentReceiver.BusinessRelationDocumentReceiverFactory.Create(Guid.Empty, 1, id, 2, 3, "faktura@acme.se", 1))).DocumentReceiverId;
            // Receivers are read back by filtering on DocumentReceiverValue. Finding the new value
            // after the PUT proves the update.
            var receiver = Assert.Single(await receivers.GetAsync(id, Where("BusinessRelationDocumentReceiver:DocumentReceiverValue", "faktura@acme.se")));
            receiver.DocumentReceiverValue = "ekonomi@acme.se";
            await receivers.PutAsync(id, receiverId, receiver);
            Assert.Single(await receivers.GetAsync(id, Where("BusinessRelationDocumentReceiver:DocumentReceiverValue", "ekonomi@acme.se")));
            await receivers.DeleteAsync(id, receiverId);
            // An empty filter list asks for all receivers of the relation, which must be none
            // after the delete.
            Assert.Empty(await receivers.GetAsync(id, new List<FilterParameter>()));

            var forms = api.Get<ICommunicationFormProvider>();
            // A communication form can hang off the relation itself or off one of its addresses.
            // Both overloads must return an id.
            Assert.NotNull((await forms.CreateAsync(id, CommunicationForm.CommunicationFormFactory.Create(Guid.NewGuid(), "SE", "08-123 45"))).CommunicationFormId);
            Assert.NotNull((await forms.CreateAsync(id, addressId, CommunicationForm.CommunicationFormFactory.Create(Guid.NewGuid(), "SE", "info@acme.se"))).CommunicationFormId);

            var persons = api.Get<CrmContactPersons>();
            var personId = (await persons.CreateAsync(id, ContactPerson.ContactPersonFactory.Create(id, null, "Anna", lastName: "Berg"))).ContactPersonId;
            // The listed person must carry the id returned at creation and a FullName that joins
            // first and last name with a space.
            var person = Assert.Single(await persons.GetAsync(id));
            Assert.Equal((personId, "Anna Berg"), (person.ContactPersonId, person.FullName));
            // For this provider, an unknown relation yields null rather than an exception.
            Assert.Null(await persons.GetAsync("no-such-relation"));
        }

        [Fact]
        public async Task Customers_CreateListGetPut_AndTransactionsByDateAndByCustomer()
        {
            var relationId = (await api.Get<IBusinessRelationProvider>().CreateAsync(BusinessRelation.BusinessRelationFactory.Create(name: "Kund AB"))).BusinessRelationId;
            // The customer is posted under a new business relation. It is then found by filtering
            // customers on that relation's id.
            var customerId = (await api.Get<ICustomerBusinessProvider>().PostAsync(relationId, ServicesCustomer.CustomerFactory.Create(null, relationId, "MEDLEM", companyName: "Kund AB"))).CustomerId;

            var customers = api.Get<ICustomerProvider>();
            Assert.Equal(customerId, Assert.Single(await customers.ListAsync(Where("Customer:FK_BusinessRelationId", relationId))).CustomerID);
            // The email is changed by GET, modify, PUT. The re-read must keep the company name
            // given at creation and show the new email.
            var customer = await customers.GetAsync(customerId);
            customer.FF_Epost = "kund@example.se";
            await customers.PutAsync(customerId, customer);
            Assert.Equal(("Kund AB", "kund@example.se"), (await customers.GetAsync(customerId)) is var c ? (c.CompanyName, c.FF_Epost) : default);
            // A missing customer returns null here, unlike the purchase-order lookup in
            // NotFound_BecomesNotFoundException.
            Assert.Null(await customers.GetAsync("no-such-customer"));

            // Two raw transactions are seeded under the same path. The second belongs to another
            // customer and has earlier posting and closed dates, which the date-based queries
            // below use to tell the two apart.
            api.Server.Seed("services/Customer/customers/transactions", Transaction(customerId, "F-1", closed: new DateTime(2031, 3, 10), posted: new DateTime(2031, 3, 1)));
            api.Server.Seed("services/Customer/customers/transactions", Transaction("other", "F-2", closed: new DateTime(2031, 1, 5), posted: new DateTime(2031, 1, 1)));
            var transactions = api.Get<ICustomerTransactionProvider>();
            // Listing from the first transaction's posting date returns only that row. Its order
            // date must come out as the helper set it: nine days before posting.
            var listed = Assert.Single(await transactions.ListAsync(new DateTime(2031, 3, 1)));
            Assert.Equal(("F-1", (DateTime?)new DateTime(2031, 2, 20)), (listed.Invoice, listed.CustomerOrderDate));
            // The overload with true, starting from the other transaction's earlier posting date,
            // must return both rows.
            Assert.Equal(2, (await transactions.ListAsync(new DateTime(2031, 1, 1), true)).Count);
            // Listing by customer with a null date returns just that customer's one transaction.
            Assert.Equal("F-1", Assert.Single(await transactions.ListAsync(customerId, null)).Invoice);
            // With a date one day after the transaction's closed date, the test expects no rows
            // for the customer.
            Assert.Empty(await transactions.ListAsync(customerId, new DateTime(2031, 3, 11)));
        }

        /// <summary>
        /// Builds a raw transaction record keyed by the server's column names. The order date is
        /// fixed at posting minus nine days, so the listing test can check the mapped
        /// CustomerOrderDate.
        /// </summary>
        static Dictionary<string, object> Transaction(string customerId, string invoice, DateTime closed, DateTime posted) => new Dictionary<string, object>
        {
            ["CustomerTransaction:FK_CustomerId"] = customerId, ["Transaction_CustomerSupplier:Transaction_CustomerInvoice"] = invoice,
            ["Transaction_CustomerSupplier:Transaction_CustomerClosedDate"] = closed, ["Transaction:Transaction_CustomerTransactionPostingDate"] = posted,
            ["Transaction_CustomerSupplier:Transaction_CustomerOrderdate"] = posted.AddDays(-9)
        };

        [Fact]
        public async Task RentalAgreements_WithLinesAndExists_ServiceObjects_ServicesProducts_AndSalesOrderJournal()
        {
            var agreements = api.Get<ISMSRentalAgreementProvider>();
            // The agreement is created with an order date, an external order and delivery and
            // invoice address fields. The returned RentalAgreementId keys the line, list and
            // journal checks below.
            var agreementId = (await agreements.CreateAsync(SMSRentalAgreement.SMSRentalAgreementFactory.Create("SV", orderDate: new DateTime(2024, 5, 2), externalOrder: "EXT-77",
                orderHeaderDeliveryAddressStreet: "Lagergatan 2", orderHeaderInvoiceAddressStreet: "Box 7", orderHeaderInvoiceAddressEmail: "faktura@acme.se"))).RentalAgreementId;
            // ExistsAsync reports existence as the strings "True" and "False", and matches only
            // when the order date is the same. One day later it gives "False".
            Assert.Equal("True", (await agreements.ExistsAsync("EXT-77", new DateTime(2024, 5, 2))).RentalAgreementExists);
            Assert.Equal("False", (await agreements.ExistsAsync("EXT-77", new DateTime(2024, 5, 3))).RentalAgreementExists);
            var agreement = Assert.Single(await agreements.ListAsync(Where("SMSRentalAgreement:RentalAgreementId", agreementId)));
            // Listing by id must map the external order, both address streets and the invoice
            // email from the created agreement.
            Assert.Equal(("EXT-77", "Lagergatan 2", "Box 7", "faktura@acme.se"), (agreement.ExternalOrder, agreement.OrderHeaderDeliveryAddressStreet, agreement.OrderHeaderInvoiceAddressStreet, agreement.InvoiceAddressEmail));

            var lines = api.Get<ISMSRentalAgreementsLineProvider>();
            // A rental line and a sales line are both posted through CreateAsync overloads. The
            // stored records below show they land under separate /lines and /saleslines paths.
            await lines.CreateAsync(agreementId, SMSRentalAgreementLine.SMSRentalAgreementLineFactory.Create(orderLineQuantity: 1, serviceObjectID: "SO-1", orderLineConversionFactor: 1,
                fromDate: new DateTime(2024, 5, 1), toDate: new DateTime(2024, 5, 31), rentalPeriodFromDate: new DateTime(2024, 6, 1), rentalPeriodToDate: new DateTime(2024, 6, 30)));
            await lines.CreateAsync(agreementId, SMSRentalAgreementSalesLine.SMSRentalAgreementSalesLineFactory.Create(agreementId, 2, "MEDLEM", 100, 1, "ST", "Avgift"));
            var path = "services/SMSRentalAgreement/rentalagreements/" + agreementId;
            var stored = Assert.Single(api.Server.Records(path + "/lines"));
            // The stored line must keep the rental period dates, not the from and to dates, under
            // the DateTimeRange keys.
            Assert.Equal(("SO-1", new DateTime(2024, 6, 1), new DateTime(2024, 6, 30)), ((string)stored["SMSRentalAgreementLine:FK_ServiceObjectID"],
                (DateTime)stored["DateTimeRange:RentalPeriodFromDate"], (DateTime)stored["DateTimeRange:RentalPeriodToDate"]));
            Assert.Equal("MEDLEM", (string)Assert.Single(api.Server.Records(path + "/saleslines"))["OrderLine:OrderLineFK_ProductId"]);

            // The service object is seeded on the server and must be found by filtering on its
            // business relation id.
            api.Server.Seed("services/SMSServiceObject/serviceobjects", new Dictionary<string, object> { ["SMSServiceObject:ServiceObjectID"] = "SO-T4", ["SMSServiceObject:FK_BusinessRelationID"] = "BR-T4" });
            Assert.Equal("SO-T4", Assert.Single(await api.Get<IServiceObjectsProvider>().ListAsync(Where("SMSServiceObject:FK_BusinessRelationID", "BR-T4"))).ServiceObjectID);

            // The product is seeded with a commodity code. The product list must include it, and
            // the commodity-code provider must return that code for the product id.
            api.Server.Seed("services/Product/products", new Dictionary<string, object> { ["Product:ProductId"] = "T4-PROD", ["Product:FK_CommodityCodeId"] = "85044090" });
            Assert.Contains(await api.Get<IProductProvider>().ListAsync(), p => p.ProductId == "T4-PROD");
            Assert.Equal("85044090", await api.Get<IProductCommodityCodeProvider>().Get("T4-PROD"));

            var journalId = Guid.NewGuid();
            // The journal is seeded with a fresh Guid id. GetAsync takes that id as a string and
            // must expose the linked agreement as RentalAgreementID.
            api.Server.Seed("services/Journal/salesorderjournals", new Dictionary<string, object> { ["SalesOrderJournal:ID"] = journalId, ["OrderHeader:OrderHeaderFK_RentalAgreementId"] = agreementId });
            Assert.Equal(agreementId, (await api.Get<ISalesOrderJournalProvider>().GetAsync(journalId.ToString())).RentalAgreementID);
        }

        [Fact]
        public async Task Lookups_CountriesCurrenciesLanguagesAndCommunicationTypes()
        {
            var typeId = Guid.NewGuid();
            // Each lookup is seeded under its own services path. Since the list calls take no
            // filter, the checks use Contains, not Single.
            api.Server.Seed("services/Country/Countries", new Dictionary<string, object> { ["Country:CountryId"] = "T5" });
            api.Server.Seed("services/Currency/currencies", new Dictionary<string, object> { ["Currency:CurrencyId"] = "T5C" });
            api.Server.Seed("services/Language/languages", new Dictionary<string, object> { ["Language:LanguageId"] = "T5L" });
            api.Server.Seed("services/CommunicationType/communicationtypes", new Dictionary<string, object> { ["CommunicationType:ID"] = typeId });

            Assert.Contains(await api.Get<ICountryProvider>().ListAsync(), c => c.CountryId == "T5");
            Assert.Contains(await api.Get<ICurrencyProvider>().ListAsync(), c => c.CurrencyId == "T5C");
            Assert.Contains(await api.Get<ILanguageProvider>().ListAsync(), l => l.LanguageId == "T5L");
            Assert.Contains(await api.Get<ICommunicationTypeProvider>().ListAsync(), t => t.ID == typeId);
        }

        [Fact]
        public async Task NotFound_BecomesNotFoundException()
        {
            // A missing purchase order becomes NotFoundException, while the customer and
            // contact-person lookups above return null.
            await Assert.ThrowsAsync<NotFoundException>(() => api.Get<IPurchaseOrderProvider>().GetAsync("no-such-order"));
        }

        [Fact]
        public async Task AnotherErrorStatus_ThrowsWithTheServersText()
        {
            var relations = api.Get<IBusinessRelationProvider>();
            await relations.CreateAsync(BusinessRelation.BusinessRelationFactory.Create("DUP-1", name: "Dubblett AB"));
            // The second create reuses the same relation id. The exception message must equal the
            // server's text exactly.
            var refused = await Assert.ThrowsAsync<Exception>(() => relations.CreateAsync(BusinessRelation.BusinessRelationFactory.Create("DUP-1", name: "Dubblett AB")));
            Assert.Equal("BusinessRelation:BusinessRelationID DUP-1 already exists", refused.Message);
        }

        [Fact]
        public async Task ListCalls_ThrowOnAnErrorStatus()
        {
            // With a token the server refuses, every list call here must throw FlurlHttpException
            // with status 401 rather than return an empty list. The constructor restores the token
            // for the next test.
            api.UseContext("wrong-token");
            var none = new List<FilterParameter>();
            foreach (var list in new Func<Task>[] { () => api.Get<ICountryProvider>().ListAsync(), () => api.Get<ICurrencyProvider>().ListAsync(),
                () => api.Get<ILanguageProvider>().ListAsync(), () => api.Get<ICommunicationTypeProvider>().ListAsync(), () => api.Get<ISMSRentalAgreementProvider>().ListAsync(none),
                () => api.Get<IServiceObjectsProvider>().ListAsync(none), () => api.Get<IBusinessRelationDocumentReceiverProvider>().GetAsync("BR-1", none) })
                Assert.Equal(401, (await Assert.ThrowsAsync<FlurlHttpException>(list)).StatusCode);
        }

        [Fact]
        public async Task InvalidEntity_IsRefusedOnPutBeforeAnyRequestIsSent()
        {
            var journals = api.Get<IProductAdjustmentJournalProvider>();
            var journal = await journals.PostAsync(new ProductAdjustmentJournal { Name = "Justering" });
            // The request count is captured after the create, so only requests sent by the invalid
            // PUT would change it.
            var sent = api.Server.RequestCount;

            // The replacement journal carries only JournalId and no Name, and the PUT must throw
            // ValidationException.
            await Assert.ThrowsAsync<ValidationException>(() => journals.PutAsync(journal.JournalId, new ProductAdjustmentJournal { JournalId = journal.JournalId }));

            // Tuple elements are evaluated left to right, so RequestCount is read before the GET
            // adds its own request. The unchanged name shows nothing was stored.
            Assert.Equal((sent, "Justering"), (api.Server.RequestCount, (await journals.GetAsync(journal.JournalId)).Name));
        }
    }
}
