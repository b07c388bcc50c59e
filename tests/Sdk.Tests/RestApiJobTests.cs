/*
 * Drives the providers for products, stock journals, purchase and sales orders, master data,
 * printing, the application and the cache through create, read, update, delete and list sequences
 * against the ApiStandIn fixture of the "api" collection. Each test seeds records with
 * api.Server.Seed and resolves providers with api.Get. It checks results either through provider
 * calls or straight from api.Server.Records. The constructor resets the static context to the
 * fixture's token before every test, because the other class in the collection replaces or clears
 * that token. Ids carry test-specific prefixes such as T6- and T9-, so filtered queries can expect
 * exactly one match.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Api.Entities;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductAdjustmentJournals;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductStockTakeJournals;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductTransferJournals;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Providers;
using Belnolio.Figurator.Libs.Sdk.Features.Unit;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Constants;
using Belnolio.Figurator.Libs.Shared.Features.Cache.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;
using Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Interface;
using Belnolio.Figurator.Libs.Shared.Features.CompanyInfo.Models;
using Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.ContactPerson.Models;
using Belnolio.Figurator.Libs.Shared.Features.Customer.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Customer.Models;
using Belnolio.Figurator.Libs.Shared.Features.Employee.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Employee.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Common;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Purchase.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Enums;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductCauses.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductStockTakeJournals.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductTransferJournals.Models;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Warehouse.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Printing.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Printing.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Sales.OrderShippingInfo.Models;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Interfaces;
using Belnolio.Figurator.Libs.Shared.Features.Sales.SalesOrder.Models;
using Belnolio.Figurator.Libs.Shared.Features.Shipping.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Shipping.Models;
using Belnolio.Figurator.Libs.Shared.Features.Supplier.Interface;
using Belnolio.Figurator.Libs.Shared.Features.Supplier.Models;
using Belnolio.Figurator.Libs.Shared.Features.Unit.Models;
using Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Interface;
using Belnolio.Figurator.Libs.Shared.Features.WorkOrders.Models;
using Xunit;

namespace Sdk.Tests
{
    // The jobs of the belnolio/* REST API, run through the providers against the REST API stand-in.
    [Collection("api")]
    public class RestApiJobTests
    {
        /// <summary>
        /// xUnit injects the same fixture instance into every test of the "api" collection, so data
        /// one test stores there is visible to later tests.
        /// </summary>
        readonly ApiStandIn api;

        public RestApiJobTests(ApiStandIn api)
        {
            this.api = api;
            // ServicesApiJobTests sets the token to null and to a wrong value. Without this reset,
            // a test here could run with whatever token the previous test left behind.
            api.UseContext(api.Token);
        }

        [Fact]
        public async Task Products_WithBatchesSerialNumbersLocationsStandardLocationAndCauses()
        {
            // The product is seeded with a capitalised name but searched for in lower case. The
            // test therefore expects the ProductName search to ignore case.
            api.Server.Seed("belnolio/products", new { Id = "T6-P", Name = "Skruv M6" });
            var products = api.Get<IProductProvider>();
            Assert.Contains((await products.GetProductsAsync(new ProductListQuery { SearchField = ProductSearchField.ProductName, Query = "skruv m6" })).Data, p => p.Id == "T6-P");
            // The product is loaded with stock information for warehouse W1, then the whole object
            // is sent back. The update round-trips every field the GET returned, with only
            // Description changed.
            var product = await products.GetProductAsync("T6-P", new GetProductOptions { WithStockInformation = true, Warehouse = "W1" });
            product.Description = "Förzinkad";
            Assert.Equal("Förzinkad", (await products.UpdateProductAsync("T6-P", product)).Description);
            // Setting the standard location must replace it rather than add one. The re-read
            // product must hold exactly one standard location, with the same Id as the returned
            // one.
            var location = await products.UpdateProductStandardLocationAsync("T6-P", new BelnolioChangeProductStandardLocation { WarehouseId = "W1", LocationId = "A-01" });
            Assert.Equal(location.Id, Assert.Single((await products.GetProductAsync("T6-P")).ProductStandardLocations).Id);
            // Product locations are seeded on the server instead of being created through the
            // provider. Meta.TotalCount must then report that one location.
            api.Server.Seed("belnolio/products/T6-P/product-locations", new { LocationId = "A-01" });
            Assert.Equal(1, (await products.GetProductLocationsAsync("T6-P")).Meta.TotalCount);

            var batches = api.Get<IProductBatchProvider>();
            var batch = await batches.PostProductBatchAsync("T6-P", new CreateProductBatch { BatchId = "B-1" });
            // `is var b` always matches, so it only binds the read-back batch so that BatchId and
            // FK_ProductId can be compared as one tuple.
            Assert.Equal(("B-1", "T6-P"), (await batches.GetProductBatchByIdAsync("T6-P", batch.Id)) is var b ? (b.BatchId, b.FK_ProductId) : default);
            Assert.Single((await batches.GetProductBatchAsync("T6-P")).Data);

            var serials = api.Get<IProductSerialProvider>();
            var serial = await serials.PostProductSerialAsync("T6-P", new CreateProductSerial { Serial = "SN-9" });
            // The value posted as Serial comes back under FK_SerialId.
            Assert.Equal("SN-9", (await serials.GetAsync("T6-P", serial.Id)).FK_SerialId);
            Assert.Single((await serials.GetProductSerialAsync("T6-P")).Data);

            api.Server.Seed("belnolio/product-causes", new { Id = "SKADA" });
            // ProductCauseProvider is built with no arguments instead of being resolved via
            // api.Get, and still reaches the seeded cause.
            Assert.Single((await new ProductCauseProvider().GetProductCauses(new ProductCauseQuery())).Data);
        }

        [Fact]
        public async Task StockJournals_AdjustmentStockTakeAndTransfer_CreateLinesLockListCommit()
        {
            // All three journal kinds run the same generic job. The list and commit methods are
            // called on the concrete providers and passed in as delegates, so one job body serves
            // three different journal, line and list-item types.
            var adjustments = (ProductAdjustmentJournalProvider)api.Get<IProductAdjustmentJournalProvider>();
            await StockJournalJob<ProductAdjustmentJournal, ProductAdjustmentJournalLine, ProductAdjustmentJournalListItem>(adjustments,
                (ProductAdjustmentJournalLineProvider)api.Get<IProductAdjustmentJournalLineProvider>(), q => adjustments.GetListAsync(q), adjustments.CommitJournalAsync);
            var stockTakes = (ProductStockTakeJournalProvider)api.Get<IProductStockTakeJournalProvider>();
            await StockJournalJob<ProductStockTakeJournal, ProductStockTakeJournalLine, ProductStockTakeJournalListItem>(stockTakes,
                (ProductStockTakeJournalLineProvider)api.Get<IProductStockTakeJournalLineProvider>(), q => stockTakes.GetListAsync(q), stockTakes.CommitJournalAsync);
            var transfers = (ProductTransferJournalProvider)api.Get<IProductTransferJournalProvider>();
            await StockJournalJob<ProductTransferJournal, ProductTransferJournalLine, ProductTransferJournalListItem>(transfers,
                (ProductTransferJournalLineProvider)api.Get<IProductTransferJournalLineProvider>(), q => transfers.GetListAsync(q), transfers.CommitJournalAsync);
        }

        /// <summary>
        /// The new() constraints let the job build a journal and a line. The ProductJournalCommon,
        /// ProductJournalLineCommon and ProductJournalListResponse constraints supply the Name,
        /// ProductId, Quantity and JournalId members it reads.
        /// </summary>
        static async Task StockJournalJob<TJournal, TLine, TItem>(LockableEntitiesBaseProvider<TJournal> journals, EntityLineBaseProvider<TLine> lines,
            Func<ProductJournalListQuery, Task<PaginatedResponse<TItem>>> list, Func<string, Task<TJournal>> commit)
            where TJournal : ProductJournalCommon, new() where TLine : ProductJournalLineCommon, new() where TItem : ProductJournalListResponse
        {
            // The name embeds the journal type name, which the list query below searches for, so
            // each kind finds its own journal.
            var id = (await journals.PostAsync(new TJournal { Name = "Inventering " + typeof(TJournal).Name })).JournalId;
            var line = await lines.PostAsync(id, new TLine { ProductId = "P-7", Quantity = 3 });
            // Quantity goes from 3 to 5 and is PUT back. The GET must then show 5, which proves
            // the change reached the server and not just the local object.
            line.Quantity = 5;
            await lines.PutAsync(id, line.Id.ToString(), line);
            Assert.Equal(5, (await lines.GetAsync(id, line.Id.ToString())).Quantity);
            // The lock result must report the current caller as the holder. The journal is
            // unlocked again before listing and commit.
            Assert.True((await journals.LockAsync(id)).IsLockedByMe);
            await journals.UnlockAsync(id);
            // Before commit, the journal shows up in a default list filtered by its type name.
            Assert.Contains((await list(new ProductJournalListQuery { Query = typeof(TJournal).Name })).Data, j => j.JournalId == id);

            // After commit the journal must move: it leaves the default list and appears only when
            // Posted = true is asked for. The test thus expects the default list to hold unposted
            // journals only.
            Assert.True((await commit(id)).Posted);
            Assert.DoesNotContain((await list(new ProductJournalListQuery())).Data, j => j.JournalId == id);
            Assert.Contains((await list(new ProductJournalListQuery { Posted = true })).Data, j => j.JournalId == id);
        }

        [Fact]
        public async Task PurchaseAndSalesOrders_LinesPostingLockLatestJournalAndShipping()
        {
            var orders = api.Get<ISalesOrderProvider>();
            // The order is created with only a currency. The server-assigned SalesOrderId keys
            // every later call in this test.
            var order = await orders.PostAsync(new BelnolioSalesOrder { FK_CurrencyId = "SEK" });
            var lines = api.Get<ISalesOrderLineProvider>();
            // Line calls take the line id as a string, hence the ToString calls.
            var line = await lines.PostAsync(order.SalesOrderId, new BelnolioSalesOrderLine { FK_ProjectCostTypeId = "PC-1" });
            Assert.Equal("PC-1", (await lines.GetAsync(order.SalesOrderId, line.Id.ToString())).FK_ProjectCostTypeId);
            Assert.Single((await lines.GetListAsync(order.SalesOrderId)).Data);
            // Delete followed by an empty list confirms that the order's only line was removed.
            await lines.DeleteAsync(order.SalesOrderId, line.Id.ToString());
            Assert.Empty((await lines.GetListAsync(order.SalesOrderId)).Data);

            // Posting is done while the order is locked, and the lock is released right after.
            Assert.True((await orders.LockAsync(order.SalesOrderId)).LockAttemptSuccessful);
            var posting = await orders.PostingAsync(new BelnolioSalesOrderPosting { DocumentNumber = "F-100" }, order.SalesOrderId);
            await orders.UnlockAsync(order.SalesOrderId);
            // LatestJournal for the Invoice type must return, as a string, the id of the journal
            // this posting just created.
            Assert.Equal(posting.JournalId.ToString(), await orders.LatestJournal(order.SalesOrderId, BelnolioOrderJournalType.Invoice));
            Assert.NotNull(await api.Get<IBelnolioSalesOrderJournalProvider>().GetAsync(posting.JournalId));
            // The journal list is searched by the document number given at posting.
            Assert.NotEmpty((await api.Get<IBelnolioSalesOrderJournalProvider>().GetListAsync(new SalesOrderJournalListQuery { Query = "F-100" })).Data);
            Assert.Contains((await orders.GetListAsync(new SalesOrderListQuery())).Data, o => o.SalesOrderId == order.SalesOrderId);

            var shipping = api.Get<IOrderShippingInfoProvider>();
            await shipping.PostAsync(order, new BelnolioOrderShippingInfo());
            // The shipping-info id is taken from the server's stored records, which must hold
            // exactly one entry under this order's path.
            var infoId = Guid.Parse((string)Assert.Single(api.Server.Records($"belnolio/sales-orders/{order.SalesOrderId}/order-shipping-info"))["Id"]);
            // The PUT sends back exactly what the GET returned, checking the round trip with no
            // changes.
            await shipping.PutAsync(order, infoId, await shipping.GetAsync(order, infoId));
            Assert.Single((await shipping.GetListAsync(order)).Data);
            await shipping.DeleteAsync(order, infoId);
            Assert.Empty((await shipping.GetListAsync(order)).Data);

            var purchases = api.Get<IPurchaseOrderProvider>();
            var purchase = await purchases.PostAsync(new BelnolioPurchaseOrder { DocumentNumber = "IN-1" });
            await api.Get<IPurchaseOrderLineProvider>().PostAsync(purchase.PurchaseOrderId, new BelnolioPurchaseOrderLine());
            Assert.Single((await api.Get<IPurchaseOrderLineProvider>().GetListAsync(purchase.PurchaseOrderId)).Data);
            // The supplier is set on the local object and PUT. The GET confirms the server stored
            // it.
            purchase.FK_SupplierId = "S-1";
            await purchases.PutAsync(purchase.PurchaseOrderId, purchase);
            Assert.Equal("S-1", (await purchases.GetAsync(purchase.PurchaseOrderId)).FK_SupplierId);
            Assert.Contains((await purchases.GetListAsync(new BelnolioPurchaseOrderListQuery { Query = "IN-1" })).Data, p => p.PurchaseOrderId == purchase.PurchaseOrderId);
            // Posting a purchase order must yield a non-empty journal id.
            Assert.NotEqual(Guid.Empty, (await purchases.PostingAsync(new BelnolioPurchaseOrderPosting(), purchase.PurchaseOrderId)).JournalId);
            await purchases.DeleteAsync(purchase.PurchaseOrderId);
            // After the delete, the order must be gone from an unfiltered list.
            Assert.DoesNotContain((await purchases.GetListAsync(new BelnolioPurchaseOrderListQuery())).Data, p => p.PurchaseOrderId == purchase.PurchaseOrderId);
        }

        [Fact]
        public async Task MasterData_ApplicationAndCache()
        {
            // Seeds one record per master-data path, all with the same extra fields. Each id is
            // "T9-" plus the path, so each "T9-" query below matches one row per path. Only the
            // customers path is queried with the CustomerId and OrganizationNumber filter, and it
            // must match just its own record.
            foreach (var path in new[] { "customers", "contacts", "employees", "suppliers", "delivery-methods", "delivery-terms", "freight-forwarders", "units", "warehouses", "company-info" })
                api.Server.Seed("belnolio/" + path, new { Id = "T9-" + path, CustomerId = "T9-K", OrganizationNumber = "556000-0009" });
            // Two locations sit under the seeded warehouse, and the "A-01" query must narrow them
            // to one.
            api.Server.Seed("belnolio/warehouses/T9-warehouses/product-locations", new { LocationId = "A-01" });
            api.Server.Seed("belnolio/warehouses/T9-warehouses/product-locations", new { LocationId = "B-02" });
            // Pickable work orders are seeded under the services/ prefix, not belnolio/.
            api.Server.Seed("services/workorder/pickableworkorders", new { Id = "T9-WO" });

            var customers = api.Get<IBelnolioCustomerProvider>();
            Assert.Single((await customers.GetListAsync(new BelnolioCustomerListQuery { CustomerId = "T9-K", OrganizationNumber = "556000-0009" })).Data);
            Assert.NotNull(await customers.GetAsync("T9-customers"));
            // The customer ids are captured before the create, so the new id can be found
            // afterwards as the one id not in this snapshot.
            var customerIds = api.Server.Records("belnolio/customers").Select(c => (string)c["Id"]).ToList();
            await customers.PostAsync(new BelnolioCustomer());
            var created = Assert.Single(api.Server.Records("belnolio/customers").Select(c => (string)c["Id"]).Except(customerIds));
            await customers.PutAsync(created, new BelnolioCustomer());
            Assert.Contains(api.Server.Records("belnolio/customers"), c => (string)c["Id"] == created);
            await customers.DeleteAsync(created);
            // After the delete, the id sequence must equal the snapshot element for element and in
            // the same order.
            Assert.Equal(customerIds, api.Server.Records("belnolio/customers").Select(c => (string)c["Id"]));
            var contacts = api.Get<IContactPersonProvider>();
            Assert.Single((await contacts.GetListAsync(new BelnolioContactPersonListQuery { Query = "T9-" })).Data);
            Assert.NotNull(await contacts.GetAsync("T9-contacts"));
            var employees = api.Get<IEmployeeProvider>();
            Assert.Single((await employees.GetListAsync(new BelnolioEmployeeListQuery { Query = "T9-" })).Data);
            Assert.NotNull(await employees.GetAsync("T9-employees"));
            var suppliers = api.Get<ISupplierProvider>();
            Assert.Single((await suppliers.GetListAsync(new BelnolioSupplierListQuery { Query = "T9-" })).Data);
            Assert.NotNull(await suppliers.GetAsync("T9-suppliers"));
            var shipping = api.Get<IShippingProvider>();
            Assert.Single((await shipping.GetDeliveryMethodListAsync(new BelnolioDeliveryMethodQuery { Query = "T9-" })).Data);
            Assert.NotNull(await shipping.GetDeliveryMethodAsync("T9-delivery-methods"));
            Assert.Single((await shipping.GetDeliveryTermListAsync(new BelnolioDeliveryTermQuery { Query = "T9-" })).Data);
            Assert.NotNull(await shipping.GetDeliveryTermAsync("T9-delivery-terms"));
            Assert.Single((await shipping.GetFreightForwarderListAsync(new BelnolioFreightForwarderQuery { Query = "T9-" })).Data);
            Assert.NotNull(await shipping.GetFreightForwarderAsync("T9-freight-forwarders"));
            // UnitProvider is built directly with no arguments instead of through api.Get.
            Assert.Single((await new UnitProvider().GetUnitListAsync(new BelnolioUnitQuery { Query = "T9-" })).Data);
            var warehouses = api.Get<IWarehouseProvider>();
            // Warehouses are listed without a query, so only a non-empty result is required.
            Assert.NotEmpty((await warehouses.GetWarehousesAsync()).Data);
            // The A-01 query passes BelnolioBaseListQuery and must match one of the two seeded
            // locations.
            Assert.Single((await warehouses.GetProductLocationsAsync("T9-warehouses", new BelnolioBaseListQuery { Query = "A-01" })).Data);
            Assert.Single(await api.Get<IWorkOrderProvider>().GetPickableWorkOrdersAsync(new BelnolioPickableWorkOrdersQuery { Query = "T9-WO" }));
            Assert.Single((await api.Get<ICompanyInfoProvider>().GetListAsync(new BelnolioCompanyInfoListQuery { Query = "T9-" })).Data);

            var print = api.Get<IPrintProvider>();
            // The provider's label list must equal the server's stored labels, each record cast to
            // string, in the same order.
            Assert.Equal(api.Server.Records("belnolio/print/labels").Select(l => (string)l), await print.GetListAsync());
            // The count is taken before and after one print post. Exactly one new record must
            // appear under belnolio/print/label.
            var printed = api.Server.Records("belnolio/print/label").Count;
            Assert.NotNull(await print.PostAsync(new PrintLabel()));
            Assert.Equal(printed + 1, api.Server.Records("belnolio/print/label").Count);

            var application = api.Get<IApplicationProvider>();
            // The company count is compared with whatever the server stores, not with a fixed
            // number.
            Assert.Equal(api.Server.Records("belnolio/companies").Count, (await application.GetCompaniesAsync()).Count);

            var cache = api.Get<ICacheProvider>();
            cache.Set("T9-kept", 5);
            // A negative lifetime makes the entry expired at once. The test expects Get<int> to
            // give 0, int's default, for it, while the kept key gives 5.
            cache.Set("T9-expired", 7, TimeSpan.FromMilliseconds(-1));
            Assert.Equal((5, 0), (cache.Get<int>("T9-kept"), cache.Get<int>("T9-expired")));
            // Both keys are formatted from CacheConstants with the same argument "T9". Setting the
            // units key afterwards must not overwrite the product-causes value, so the two formats
            // must give distinct keys.
            cache.Set(string.Format(CacheConstants.PRODUCT_CAUSES_KEY, "T9"), "causes");
            cache.Set(string.Format(CacheConstants.UNITS_KEY, "T9"), "units");
            Assert.Equal("causes", cache.Get<string>(string.Format(CacheConstants.PRODUCT_CAUSES_KEY, "T9")));
        }
    }
}
