/*
 * Registers the SDK's provider implementations in a Microsoft.Extensions.DependencyInjection
 * container, so consumers can resolve them by interface after one call to AddFiguratorServices at
 * startup. Every registration here is a singleton, so each container builds one instance of each
 * provider on first resolve and shares it across all consumers and threads. Several interfaces
 * share a simple name across namespaces, so the using aliases at the top and the fully qualified
 * names inside the method decide which interface each line binds. Registration order does not
 * matter unless a service type is registered twice; in that case a single resolve returns the last
 * registration.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer;
using Belnolio.Figurator.Libs.Sdk.Features.CompanyInfo;
using Belnolio.Figurator.Libs.Sdk.Features.ContactPerson;
using CompanyInfoProvider = Belnolio.Figurator.Libs.Sdk.Features.CompanyInfo.CompanyInfoProvider;
using BelnolioContactPersonProvider = Belnolio.Figurator.Libs.Sdk.Features.ContactPerson.BelnolioContactPersonProvider;
using BelnolioCustomerProvider = Belnolio.Figurator.Libs.Sdk.Features.Customer.BelnolioCustomerProvider;
using Belnolio.Figurator.Libs.Sdk.Features.Employee;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Cache.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.ContactPersons.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Communication.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.General.Region.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.PurchaseOrders;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.SalesOrders;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductAdjustmentJournals;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductStockTakeJournals;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductTransferJournals;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.Warehouse;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Supplier;
using Belnolio.Figurator.Libs.Sdk.Features.Printing;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Shipping;
using Belnolio.Figurator.Libs.Sdk.Features.SMSServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.WorkOrders;
using Belnolio.Figurator.Libs.Shared.Features.Api.Authentication.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Application.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Customer.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Employee.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Warehouse.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Printing.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Supplier.Interface;
using IProductProvider = Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces.IProductProvider;
using IContactPersonProvider = Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Interfaces.IContactPersonProvider;
using Belnolio.Figurator.Libs.Shared.Features.Shipping.Interface;
using Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Interface;
using Microsoft.Extensions.DependencyInjection;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Providers;


namespace Belnolio.Figurator.Libs.Sdk.Helpers;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Only adds descriptors, so nothing is constructed until the built provider resolves a
    /// service. Any constructor dependency of a provider must also be registered, here or
    /// elsewhere, or resolution fails.
    /// </summary>
    public static IServiceCollection AddFiguratorServices(this IServiceCollection services)
    {
        // One in-memory cache instance serves the whole container, so every consumer that resolves
        // ICacheProvider reads and writes the same cached entries for as long as the container
        // lives.
        services.AddSingleton<ICacheProvider, InMemoryCacheProvider>();
        // IProductProvider here is the alias for the Shared Journal.Stock.Product interface. The
        // SDK's Features.Products interface of the same name is bound separately to
        // ProductProvider further down, so resolving one never returns the other's implementation.
        services.AddSingleton<IProductProvider, BelnolioProductProvider>();
        // As a singleton, any state the authentication provider keeps is shared by every caller
        // resolved from this container.
        services.AddSingleton<IAuthenticationProvider, AuthenticationProvider>();
        services.AddSingleton<IApplicationProvider, ApplicationProvider>();
        services.AddSingleton<IShippingProvider, ShippingProvider>();
        // The Belnolio-prefixed customer interface is a different service type from
        // Features.Customer.Interfaces.ICustomerProvider, which is registered later with its own
        // implementation.
        services.AddSingleton<IBelnolioCustomerProvider, BelnolioCustomerProvider>();
        // Resolves through the alias to the Shared ContactPerson interface. The CRM contact person
        // interface bound further down is a different type with its own implementation.
        services.AddSingleton<IContactPersonProvider, BelnolioContactPersonProvider>();
        // CompanyInfoProvider is aliased to the SDK CompanyInfo namespace, so this line picks that
        // class explicitly.
        services.AddSingleton<ICompanyInfoProvider, CompanyInfoProvider>();
        services.AddSingleton<IEmployeeProvider, EmployeeProvider>();
        services.AddSingleton<IOrderShippingInfoProvider, OrderShippingInfoProvider>();
        services.AddSingleton<IProductBatchProvider, ProductBatchProvider>();
        services.AddSingleton<IProductAdjustmentJournalProvider, ProductAdjustmentJournalProvider>();
        services.AddSingleton<IProductAdjustmentJournalLineProvider, ProductAdjustmentJournalLineProvider>();
        services.AddSingleton<IProductStockTakeJournalProvider, ProductStockTakeJournalProvider>();
        services.AddSingleton<IProductStockTakeJournalLineProvider, ProductStockTakeJournalLineProvider>();
        services.AddSingleton<IProductTransferJournalProvider, ProductTransferJournalProvider>();
        services.AddSingleton<IProductTransferJournalLineProvider, ProductTransferJournalLineProvider>();
        services.AddSingleton<IProductSerialProvider, ProductSerialProvider>();
        services.AddSingleton<IPurchaseOrderProvider, PurchaseOrderProvider>();
        services.AddSingleton<IPurchaseOrderLineProvider, PurchaseOrderLineProvider>();
        // The Belnolio sales order journal interface and ISalesOrderJournalProvider, registered
        // later, are separate service types, each with its own implementation.
        services.AddSingleton<IBelnolioSalesOrderJournalProvider, BelnolioSalesOrderJournalProvider>();
        services.AddSingleton<ISalesOrderProvider, SalesOrderProvider>();
        services.AddSingleton<ISalesOrderLineProvider, SalesOrderLineProvider>();
        services.AddSingleton<ISupplierProvider, SupplierProvider>();
        services.AddSingleton<IWarehouseProvider, WarehouseProvider>();
        // WorkOrderProvider reads BaseUrl from CustomContext on each call and keeps only a static
        // URL suffix, so sharing one instance across callers carries no per-instance state.
        services.AddSingleton<IWorkOrderProvider, WorkOrderProvider>();
        services.AddSingleton<IPrintProvider, PrintProvider>();
        // Fully qualified because the IProductProvider alias already names the Shared interface.
        services.AddSingleton<Features.Products.Interface.IProductProvider, ProductProvider>();
        services.AddSingleton<ICountryProvider, CountryProvider>();
        services.AddSingleton<ICurrencyProvider, CurrencyProvider>();
        services.AddSingleton<ILanguageProvider, LanguageProvider>();
        services.AddSingleton<ICommunicationTypeProvider, CommunicationTypeProvider>();
        services.AddSingleton<ICommunicationFormProvider, CommunicationFormProvider>();
        // Fully qualified to bind the CRM contact person interface rather than the aliased Shared
        // one.
        services.AddSingleton<Features.Crm.ContactPersons.Interface.IContactPersonProvider, ContactPersonProvider>();
        // Fully qualified to pick the SDK customer interface from Features.Customer.Interfaces.
        services.AddSingleton<Features.Customer.Interfaces.ICustomerProvider, CustomerProvider>();
        services.AddSingleton<ICustomerBusinessProvider, CustomerBusinessProvider>();
        services.AddSingleton<IBusinessRelationProvider, BusinessRelationProvider>();
        services.AddSingleton<IBusinessRelationAddressProvider, BusinessRelationAddressProvider>();
        services.AddSingleton<IProductCommodityCodeProvider, ProductCommodityCodeProvider>();
        services.AddSingleton<ISalesOrderJournalProvider, SalesOrderJournalProvider>();
        // SmsRentalAgreementProvider keeps only a static URL suffix and reads BaseUrl per call, so
        // one shared instance serves all callers.
        services.AddSingleton<ISMSRentalAgreementProvider, SmsRentalAgreementProvider>();
        services.AddSingleton<ISMSRentalAgreementsLineProvider, SmsRentalAgreementLineProvider>();
        services.AddSingleton<ICustomerTransactionProvider, CustomerTransactionProvider>();
        services.AddSingleton<IBusinessRelationDocumentReceiverProvider, BusinessRelationDocumentReceiverProvider>();
        services.AddSingleton<IServiceObjectsProvider, ServiceObjectsProvider>();
        // Returns the same collection so calls can be chained, for example
        // services.AddFiguratorServices().AddLogging().
        return services;
    }
}
