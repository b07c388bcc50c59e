/*
 * Collects compile-time constants: the default page size and many short strings. Most strings are
 * lowercase or hyphenated segments, and a few are PascalCase entity names such as Currency or
 * Product. Nothing here combines them. Each value is used exactly as written, so changing a value
 * changes it for every user, while renaming a constant only breaks references to that name.
 * Several constants share one value, so at run time they cannot be told apart by value.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Application.Constants
{
    /// <summary>
    /// DEFAULT_PAGE_SIZE is a const. The provider interfaces use it as an optional pageSize
    /// default, so the value 50 is copied into each call site at compile time. A change takes
    /// effect only after those callers are rebuilt.
    /// </summary>
    public class UrlConstants
    {
        /// <summary>
        /// The pageSize default of the provider interfaces and providers.
        /// </summary>
        public const int DEFAULT_PAGE_SIZE = 50;

        public const string BASE = "https://www.google.com";

        // Authentication
        public const string AUTHENTICATION = "authenticate";

        //Generic
        public const string API_PREFIX = "belnolio";

        /// <summary>
        /// Holds the same value as SERVICES further down, and both give services.
        /// </summary>
        public const string SERVICES_PREFIX = "services";

        public const string PRODUCT_JOURNALS = "product-journals";

        // Business relation
        public const string BUSINESS_RELATION = "BusinessRelation";
        /// <summary>
        /// Several entities here have a PascalCase singular name and a lowercase plural segment,
        /// for example BusinessRelation and businessrelations, and the two differ in value.
        /// </summary>
        public const string BUSINESS_RELATIONS = "businessrelations";

        public const string BUSINESS_RELATION_ADDRESSES = "addresses";

        public const string DOCUMENT_RECEIVERS = "documentreceivers";

        public const string COMMUNICATION_FORMS = "communicationforms";

        public const string COMMUNICATION_TYPE = "CommunicationType";
        public const string COMMUNICATION_TYPES = "communicationtypes";

        public const string SMS_SERVICE_OBJECT = "SMSServiceObject";
        /// <summary>
        /// The plural segment is serviceobjects, which is not a plural form of SMSServiceObject.
        /// </summary>
        public const string SMS_SERVICE_OBJECTS = "serviceobjects";

        public const string EXISTS = "exists";

        // Currency
        public const string CURRENCY = "Currency";
        public const string CURRENCIES = "currencies";

        // Country
        public const string COUNTRY = "Country";
        /// <summary>
        /// Unlike the other plural values, this one starts with a capital letter: Countries.
        /// </summary>
        public const string COUNTRIES = "Countries";

        // Language
        public const string LANGUAGE = "Language";
        public const string LANGUAGES = "languages";

        //Contacts
        public const string CONTACT_PERSON = "ContactPerson";
        public const string CONTACT_PERSONS = "contactPersons";

        public const string JOURNAL = "Journal";

        #region Sales Orders
        /// <summary>
        /// The one-word form salesorderjournals is a separate value from the hyphenated
        /// sales-order-journals below.
        /// </summary>
        public const string SALES_ORDERS_ONE_WORD = "salesorderjournals";

        public const string PRODUCT_TRANSFER_JOURNALS = "product-transfer-journals";
        public const string PRODUCT_ADJUSTMENT_JOURNALS = "product-adjustment-journals";
        public const string PRODUCT_STOCK_TAKE_JOURNALS = "product-stock-take-journals";
        public const string SALES_ORDERS = "sales-orders";
        public const string SALES_ORDER_JOURNALS = "sales-order-journals";
        public const string ORDER_SHIPPING_INFO = "order-shipping-info";
        public const string PRODUCT_JOURNALS_COMMIT = "commit";

        //Purchase Orders
        public const string PURCHASE_ORDERS = "purchase-orders";
        /// <summary>
        /// PURCHASE_ORDERS_LINES, PRODUCT_JOURNALS_LINES and SALES_ORDER_LINES all hold lines,
        /// while SALES_ORDER_LINES_AGREEMENT holds saleslines.
        /// </summary>
        public const string PURCHASE_ORDERS_LINES = "lines";
        public const string PURCHASE_ORDERS_POSTING = "posting";

        public const string SALES_ORDERS_FRAKT_EXPORT = "frakt-export";

        public const string PRODUCT_JOURNALS_LINES = "lines";
        public const string SALES_ORDER_LINES = "lines";
        public const string SALES_ORDER_LINES_AGREEMENT = "saleslines";
        #endregion

        public const string LATEST_JOURNAL = "latest-journal";

        //Products
        public const string SERIAL_NUMBERS = "serial-numbers";
        public const string BATCHES = "batches";

        //SalesOrder
        public const string PRINT = "print";
        public const string LABEL = "label";
        public const string LABELS = "labels";
        public const string DELIVERY_NOTE = "deliveryNote";

        //Warehouse
        public const string WAREHOUSES = "warehouses";
        /// <summary>
        /// Holds the same value, product-locations, as PRODUCTS_PRODUCT_LOCATIONS, so only the
        /// constant name tells warehouse use from product use.
        /// </summary>
        public const string WAREHOUSES_PRODUCT_LOCATIONS = "product-locations";

        //Product
        public const string PRODUCT = "Product";
        public const string PRODUCTS = "products";
        public const string PRODUCT_CAUSES = "product-causes";
        /// <summary>
        /// The value commodityCode is mixed case and not hyphenated like its neighbours.
        /// </summary>
        public const string PRODUCT_COMMODITY_CODE = "commodityCode";
        public const string PRODUCTS_PRODUCT_LOCATIONS = "product-locations";

        //Application
        public const string APPLICATION_PING = "ping";
        public const string APPLICATION_COMPANIES = "companies";

        // Alternative api json response/body template
        public const string ALTERNATIVE_API_PREFIX = "api";

        // Suppliers
        public const string SUPPLIERS_PREFIX = "suppliers";
        /// <summary>
        /// Holds the PascalCase entity name Customer, while the lowercase plural customers is in
        /// CUSTOMERS_PREFIX.
        /// </summary>
        public const string CUSTOMER_PREFIX = "Customer";

        // Customers
        public const string CUSTOMERS_PREFIX = "customers";

        // Transactions
        public const string TRANSACTIONS = "transactions";

        // RentalAgreement api json response/body template
        public const string SMS_RENTAL_AGREEMENT = "SMSRentalAgreement";
        /// <summary>
        /// Pairs the PascalCase name SMSRentalAgreement with the plural segment rentalagreements.
        /// </summary>
        public const string RENTAL_AGREEMENTS = "rentalagreements";

        // Contacts
        public const string CONTACTS_PREFIX = "contacts";

        // Employees
        public const string EMPLOYEES_PREFIX = "employees";

        // CompanyInfo
        public const string COMPANY_INFO = "company-info";

        // FreightForwarders
        public const string FREIGHT_FORWARDERS = "freight-forwarders";

        // DeliveryTerms
        public const string DELIVERY_TERMS = "delivery-terms";

        // DeliveryMethods
        public const string DELIVERY_METHODS = "delivery-methods";

        // Units
        public const string UNITS = "units";

        // Services
        public const string SERVICES = "services";

        // WorkOrders
        public const string WORK_ORDERS = "workorder";
        /// <summary>
        /// WORK_ORDERS holds the singular workorder, while this constant holds the plural
        /// pickableworkorders.
        /// </summary>
        public const string PICKABLE_WORK_ORDERS = "pickableworkorders";
        public const string CHANGE_STANDARD_LOCATION = "change-standard-location";







    }
}
