/*
 * Imports invoice XML files, turns each faktura element into an InvoiceModel and then a
 * VBSInvoice, checks the invoices against customers, products, service objects and existing
 * agreements, and in full mode creates a rental agreement with lines for each one. ImportFile is
 * the entry point for each file. It resolves the providers, loads the XML (setting Invoices and
 * FileDate), loads the product list, then takes either the full path or the validation-only path.
 * Both paths run the same steps in the same order: convert and pre-check each invoice, check for
 * duplicates and model errors, update article numbers, then CheckForValidationErrors. That last
 * step throws if any recorded result is a failure or duplicate, so a file with one bad invoice
 * creates no agreements. Results collects the outcomes, and nothing in this class clears it
 * between files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models.Line;
using Belnolio.Figurator.Libs.Sdk.Features.SMSServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.ServiceObjects.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using BELNOLIO.Helpers.Text;
using BELNOLIO.VismaBusiness.Helpers;
using BELNOLIO.VismaBusiness.Settings;
using DraneRen.Controllers;
using DraneRen.DataTypes;
using DraneRen.Features.Member;
using DraneRen.Features.Member.MembershipCalculator;
using DraneRen.Features.Member.Models;
using DraneRen.Features.Member.Service;
using DraneRen.Models;
using DraneRen.Utils;
using log4net;
using DraneRen.Features.Member.Mapper;

namespace DraneRen.Features.Invoice.Import
{
    /// <summary>
    /// Controlls the logic of importing invoices from any kind of source and convert them to our invoice model and then to vismabusiness 
    /// </summary>
    public class ImportInvoiceController : ImportJobController
    {
        private Job job;
        /// <summary>
        /// Chooses in ImportFile between creating agreements in the ERP (true) and only validating
        /// the file (false).
        /// </summary>
        private bool _fullImport;

        /// <summary>
        /// Holds one entry per outcome: parse failures, validation failures, duplicates, created
        /// agreements or validated invoices that were not committed. One invoice can get several
        /// entries, for example one per model validation error. CheckForValidationErrors and
        /// GetFailedValidations read it.
        /// </summary>
        internal List<SyncInvoiceResult> Results = new List<SyncInvoiceResult>();

        /// <summary>
        /// Constructor for the invoice import controller.
        /// </summary>
        /// <param name="sourcejob"></param>
        public ImportInvoiceController(Job sourcejob, bool fullImport)
        {
            job = sourcejob;
            _fullImport = fullImport;
        }

        #region Check

        public void Check()
        {
        }

        #endregion

        #region Import

        public void Import()
        {
        }

        #endregion

        /// <summary>
        /// Set by SetFileImportDate from the root exportdate attribute, or to yesterday if that
        /// attribute is missing or can't be parsed. CheckMembershipValidity compares membership end
        /// dates against it.
        /// </summary>
        internal DateTime FileDate { get; set;  }

        /// <summary>
        /// Filled by LoadXML with one model per faktura element. If it is null or empty, ImportFile
        /// stops before loading products.
        /// </summary>
        internal InvoiceModel[] Invoices { get; set; }

        /// <summary>
        /// This provider and the ones below are looked up from ServiceLocator at the start of every
        /// ImportFile call, so they are null until the first file is handled.
        /// </summary>
        internal ICustomerProvider CustomerProvider { get; set; }

        internal ISMSRentalAgreementProvider SMSAgreementProvider { get; set; }

        internal ISMSRentalAgreementsLineProvider SMSAgreementLineProvider { get; set; }

        internal IProductProvider ProductProvider { get; set; }

        internal ICustomerTransactionProvider CustomerTransactionProvider { get; set; }

        internal IBusinessRelationAddressProvider BusinessRelationAddressProvider { get; set; }

        internal IServiceObjectsProvider ServiceObjectsProvider { get; set; }

        /// <summary>
        /// The full product list, loaded once per file. It is used to tell membership articles
        /// apart and to find the sales unit for each article line.
        /// </summary>
        internal List<Product> Products { get; set; }

        /// <summary>
        /// Set in CreateOrder from the global settings just before CreateSMSRentalAgreement reads
        /// the country, language, posting code, payment term and tax context from it.
        /// </summary>
        internal VBSConnectionSettings Settings { get; set; }

        /// <summary>
        /// Called once for each import xml file
        /// </summary>
        internal override void ImportFile(string filename)
        {
            // The providers must be in place before anything else, because loading, validation and
            // agreement creation all use them.
            CustomerProvider = ServiceLocator.GetService<ICustomerProvider>();
            ProductProvider = ServiceLocator.GetService<IProductProvider>();
            SMSAgreementProvider = ServiceLocator.GetService<ISMSRentalAgreementProvider>();
            CustomerTransactionProvider = ServiceLocator.GetService<ICustomerTransactionProvider>();
            SMSAgreementLineProvider= ServiceLocator.GetService<ISMSRentalAgreementsLineProvider>();
            BusinessRelationAddressProvider = ServiceLocator.GetService<IBusinessRelationAddressProvider>();
            ServiceObjectsProvider = ServiceLocator.GetService<IServiceObjectsProvider>();

            // Fills Invoices and FileDate. Any read or parse error is logged and rethrown by
            // LoadXML and stops this file.
            LoadAndConvertModel(filename);

            // A file without faktura elements ends here: no products are loaded and no results are
            // added.
            if (Invoices == null || Invoices.Any() == false)
            {
                return;
            }

            // Blocks on the async call. The product list is fetched once here and shared by every
            // invoice in the file.
            Products = Task.Run(async () => await ProductProvider.ListAsync()).GetAwaiter().GetResult();

            LogController.Instance.NewMessage("Läser in data.");

            // Both branches validate in the same way; only the full import then writes agreements.
            if (_fullImport)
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

        /// <summary>
        /// Converts and pre-checks each model, runs duplicate and model validation over the
        /// accepted list, and throws if anything has failed so far. Only after that does it create
        /// one rental agreement per invoice. A failed creation is recorded for that invoice and
        /// does not stop the others.
        /// </summary>
        protected void ImportFileWithUpdateToErp()
        {
            LogController.Instance.NewMessage("Omvandlar data.");

            List<VBSInvoice> vbsInvoices = new List<VBSInvoice>();

            LogController.Instance.ProgressEventBegin(Invoices.Count());
            // result is replaced for each model, so after the loop it holds the last model's
            // result, and that is the object UpdateInvoiceProperties receives.
            SyncInvoiceResult result = new SyncInvoiceResult();
            foreach (var model in Invoices)
            {
                result = new SyncInvoiceResult();
                try
                {
                    // CreateFrom throws on a blank customer number or on a row that fails to
                    // convert. The catch records a ParseFailure and the loop moves on to the next
                    // model.
                    VBSInvoice invoice = CreateFrom(model);
                    result.Invoice = model;
                    result.VbsInvoice = invoice;
                    // Adds the invoice to vbsInvoices only if every membership check passes.
                    // Otherwise the method records its own failure entry.
                    ValidateAndAddInvoice(invoice, result, vbsInvoices);
                }
                catch (Exception ex)
                {
                    LogController.log.Debug($"Misslyckades att hämta ut data ur fil", ex);
                    result.Result = SyncResults.ParseFailure;
                    Results.Add(result);
                }
                finally
                {
                    LogController.Instance.ProgressEventStep(1);
                }
            }

            // Removes duplicates from vbsInvoices and records model errors. Invoices with model
            // errors stay in the list, but the check below then throws.
            ValidateInvoices(vbsInvoices);
            UpdateInvoiceProperties(vbsInvoices, result);

            // Throws if Results holds any ValidationFailure, ParseFailure or Duplicate, so in that
            // case no agreement is created for any invoice in the file.
            CheckForValidationErrors();

            LogController.Instance.NewMessage("Läser in data.");

            LogController.Instance.ProgressEventBegin(vbsInvoices.Count());

            foreach (var vbsinvoice in vbsInvoices)
            {
                // A new result object for each invoice; the objects used during validation are
                // already in Results or discarded.
                result = new SyncInvoiceResult() { VbsInvoice = vbsinvoice };
                try
                {
                    LogController.Instance.ProgressStatusEvent("Skapar order ");
                    // Blocks until the agreement and all its lines exist. The returned agreement
                    // id is only logged.
                    var orderResponse = Task.Run(async () => await CreateOrder(vbsinvoice)).GetAwaiter().GetResult();

                    result.Result = SyncResults.Add;
                    LogController.Instance.NewMessage("Skapade order: " + orderResponse);
                    Results.Add(result);
                }
                catch (Exception ex)
                {
                    // An agreement or line creation that throws is recorded as ParseFailure with
                    // the exception text. Agreements already created for earlier invoices stay,
                    // and the loop continues with the next invoice.
                    LogController.log.Debug($"Misslyckades att hämta ut data ur fil: {ex.Message}", ex);
                    result.Result = SyncResults.ParseFailure;
                    result.Message = ex.Message;
                    Results.Add(result);
                }
                finally
                {
                    LogController.Instance.ProgressEventStep(1);
                }

            }
        }

        /// <summary>
        /// Runs the same conversion and validation steps as the full import but writes nothing to
        /// the ERP. Every invoice that gets through is recorded as PassValidationButNotCommited.
        /// Because CheckForValidationErrors throws on any failure, these entries are added only
        /// when the whole file is free of failures.
        /// </summary>
        protected void ImportFileWithOnlyValidation()
        {
            LogController.Instance.NewMessage("Omvandlar data.");


            List<VBSInvoice> vbsInvoices = new List<VBSInvoice>();

            SyncInvoiceResult result = new SyncInvoiceResult();
            LogController.Instance.ProgressEventBegin(Invoices.Count());
            foreach (var model in Invoices)
            {
                result = new SyncInvoiceResult() { Result = SyncResults.PassValidationButNotCommited };
                try
                {
                    LogController.Instance.AddEventDebug("ImportInvoiceController.ImportFile()", $"VBSInvoice.CreateFrom(model);");
                    VBSInvoice invoice = CreateFrom(model);
                    result.Invoice = model;
                    result.VbsInvoice = invoice;

                    ValidateAndAddInvoice(invoice, result, vbsInvoices);
                }
                catch (Exception ex)
                {
                    // A conversion failure here also puts the exception text in ValidationErrors,
                    // so it shows up alongside the other validation messages.
                    LogController.log.Debug($"Misslyckades att hämta ut data ur fil: {ex.Message}", ex);
                    result.Result = SyncResults.ParseFailure;
                    result.Message = ex.Message;
                    result.ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = ex.Message } };
                    Results.Add(result);
                }
                finally
                {
                    LogController.Instance.ProgressEventStep(1);
                }
            }

            ValidateInvoices(vbsInvoices);
            UpdateInvoiceProperties(vbsInvoices, result);

            CheckForValidationErrors();

            LogController.Instance.NewMessage("Läser in data.");

            LogController.Instance.ProgressEventBegin(vbsInvoices.Count());

            // One entry per invoice left after validation, each counted as one progress step.
            foreach (var vbsinvoice in vbsInvoices)
            {
                Results.Add(new SyncInvoiceResult() { Result = SyncResults.PassValidationButNotCommited, VbsInvoice = vbsinvoice });
                LogController.Instance.ProgressEventStep(1);
            }
        }

        /// <summary>
        /// Runs its checks in this order: blocked customer, then, for invoices with a membership
        /// article, the membership period, unpaid invoices and service objects. The first failed
        /// check records a result and returns without adding the invoice. An invoice whose customer
        /// isn't found passes here, and ValidateModel reports the missing customer later.
        /// </summary>
        private void ValidateAndAddInvoice(VBSInvoice invoice, SyncInvoiceResult result, List<VBSInvoice> parsedinvoices)
        {
            var artrowtype = typeof(VBSInvoice.VBSInvoiceArticleRow);
            LogController.Instance.AddEventDebug("ImportInvoiceController.ImportFile()", "Extracting article numbers");
            // Filter on article rows and map to the article numbers as List<string>
            var products = invoice.Items.Where(x => artrowtype.IsInstanceOfType(x)).Select(x => ((VBSInvoice.VBSInvoiceArticleRow)x).ProdNo).ToList();

            // A null result means no customer has this membership number, and the blocked check is
            // skipped.
            var memberedCustomer = MembershipService.GetCustomerByMembership(CustomerProvider, invoice.MembershipNumber);

            // Any non-null, non-zero CompanyBlocked value counts as blocked.
            if (memberedCustomer != null && memberedCustomer.CompanyBlocked != null && memberedCustomer.CompanyBlocked != 0)
            {
                var message = $"Kund med medlemsnummer: {invoice.MembershipNumber} är spärrad, ingen faktura skapades";
                LogController.Instance.NewMessage(message);

                Results.Add(new SyncInvoiceResult()
                {
                    ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = message } },
                    Result = SyncResults.ValidationFailure,
                    Message = "Spärrad kund",
                    VbsInvoice = invoice,
                    Invoice = null
                });

                return;
            }
            
            // Only invoices with at least one membership article, as PeriodCalculator judges
            // against the product list, get the checks below. Other invoices go straight to the
            // list.
            if (PeriodCalculator.HasMembershipArticle(Products, products))
            {
                LogController.Instance.AddEventDebug("ImportInvoiceController.ImportFile()", "It's a membership, fetch the member");
                var member = MembershipService.GetCustomerByMembership(CustomerProvider, invoice.MembershipNumber);
                if (member != null)
                {
                    if (member.CompanyBlocked != null && member.CompanyBlocked != 0)
                    {
                        var message = $"Kund med medlemsnummer: {invoice.MembershipNumber} är spärrad, ingen faktura skapades";
                        LogController.Instance.NewMessage(message);

                        Results.Add(new SyncInvoiceResult()
                        {
                            ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = message } },
                            Result = SyncResults.ValidationFailure,
                            Message = "Spärrad kund",
                            VbsInvoice = invoice,
                            Invoice = null
                        });

                        return;
                    }

                    // CustomerMapper gives the CustomerDTO that the period and transaction checks
                    // need. If it returns null, those checks and the service object check are
                    // skipped and the invoice is added.
                    var customer = CustomerMapper.Map(member);
                    if (customer != null)
                    {
                        // On failure CheckMembershipValidity adds a result with the reason itself,
                        // so this only has to return.
                        if (!CheckMembershipValidity(customer, result))
                            return;
                        // Any open, positive and overdue transaction with an amount remaining
                        // blocks the new invoice.
                        if (CheckForExistingUnpaidOrdersAndPayments(customer, invoice, result))
                        {
                            var message = $"Obetalda fakturor för Medlem/Ordernr {invoice.MembershipNumber}";
                            LogController.Instance.NewMessage(message);

                            Results.Add(new SyncInvoiceResult()
                            {
                                ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = message } },
                                Result = SyncResults.ValidationFailure,
                                Message = "Obetalda fakturor",
                                VbsInvoice = invoice,
                                Invoice = null
                            });

                            return;
                        }

                        // Fetches every service object with an empty filter. Every membership
                        // article on the invoice must exist as a service object ID, because
                        // membership lines are created with ServiceObjectID set to the product
                        // number; other articles get no service object.
                        var serviceObjects = Task.Run(async () => await ServiceObjectsProvider.ListAsync(new List<FilterParameter>())).GetAwaiter().GetResult();
                        var serviceObjectIds = serviceObjects.Select(x => x.ServiceObjectID).ToList();
                        // Example: articles A (membership, service object exists), B (membership,
                        // no service object) and C (not a membership article) give notFound = [B].
                        // C is never checked.
                        var notFound = products.Where(x => PeriodCalculator.IsMembershipArticle(Products, x) && !serviceObjectIds.Contains(x)).ToList();

                        if (notFound.Any())
                        {
                            var message = $"Fakttura med medlemskap: {invoice.MembershipNumber} innehåller medlemsartiklar som ej är upplagda som service object, för följande artiklar: {String.Join(", ", notFound)}";
                            LogController.Instance.NewMessage(message);

                            Results.Add(new SyncInvoiceResult()
                            {
                                ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = message } },
                                Result = SyncResults.ValidationFailure,
                                Message = message,
                                VbsInvoice = invoice,
                                Invoice = null
                            });

                            return;
                        }
                    }
                }
            }

            LogController.Instance.AddEventDebug("ImportInvoiceController.ImportFile()", "Yes, we should add this invoice");
            // Add it to the list for import
            parsedinvoices.Add(invoice);
        }

        /// <summary>
        /// Allows a new period only when FileDate is within the last three months before the
        /// membership end date or later. Example: for a membership ending on 30 June the cut-off is
        /// 30 March, so a file dated 1 April passes and one dated 1 March fails. On failure it
        /// fills the caller's result and adds it to Results.
        /// </summary>
        private bool CheckMembershipValidity(CustomerDTO member, SyncInvoiceResult result)
        {
            var customerEndDate = GetMembershipEndDate(member);
            // An end date at DateTime.MinValue passes without further checks.
            if (customerEndDate <= DateTime.MinValue)
                return true;

            // The membership ends within the last three months
            if (FileDate >= customerEndDate.AddMonths(-3))
                return true;

            var message = $"Det är mer än 3 månader kvar av medlemskapet för medlemsnr {member.BusinessRelationID} så det är inte läge att skapa faktura för ny period redan.";
            LogController.Instance.NewMessage(message);

            result.Result = SyncResults.ValidationFailure;
            result.Message = message;
            result.ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = message } };
            Results.Add(result);

            return false;
        }

        /// <summary>
        /// A missing end date counts as now, so CheckMembershipValidity then passes whenever
        /// FileDate is no more than three months before the current time.
        /// </summary>
        private static DateTime GetMembershipEndDate(CustomerDTO customer)
        {
            if (customer.FF_ToDate == null) return DateTime.Now;

            return  customer.FF_ToDate.GetValueOrDefault();
        }

        /// <summary>
        /// Lists the customer's transactions through the provider and returns true if any of them
        /// counts as unpaid under UnpaidInvoice.
        /// </summary>
        private bool CheckForExistingUnpaidOrdersAndPayments(CustomerDTO customer, VBSInvoice invoice, SyncInvoiceResult result)
        {
            LogController.Instance.AddEventDebug("ImportInvoiceController.ImportFile()", "Looking for existing orders on the member");


            var transactions = Task.Run(async () => await CustomerTransactionProvider.ListAsync(customer.BusinessRelationID, null, false)).GetAwaiter().GetResult();
            return transactions.Where(UnpaidInvoice).ToList().Any();
        }

        /// <summary>
        /// A transaction counts only if it is not closed, has a positive amount, has any non-zero
        /// amount remaining and is past its due date. Example: amount 500, 200 remaining and due
        /// yesterday counts; the same transaction due tomorrow does not. Closed goes through
        /// Convert.ToBoolean, so its stored value must be convertible.
        /// </summary>
        private bool UnpaidInvoice(CustomerTransaction transaction)
        {
            if (!Convert.ToBoolean(transaction.Closed) && transaction.TransactionAmountCompanyCurrency > 0m && transaction.AmountRemainingCompanyCurrency != 0m && transaction.DueDate < DateTime.Now)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates one rental agreement for the invoice, then one line per item, and returns the
        /// new agreement id. Errors are logged and rethrown, so the caller records them for this
        /// invoice.
        /// </summary>
        internal async Task<string> CreateOrder(VBSInvoice invoice)
        {
            try
            {
                Settings = Globals.Instance.Settings.VbsConnectionSettings;

                // Looked up again by membership number. In the import flow, a missing customer has
                // already failed ValidateModel and stopped the file before this point.
                var customer = MembershipService.GetCustomerByMembership(CustomerProvider, invoice.MembershipNumber);

                var products = invoice.Items.Where(x => typeof(VBSInvoice.VBSInvoiceArticleRow).IsInstanceOfType(x)).Select(x => ((VBSInvoice.VBSInvoiceArticleRow)x).ProdNo).ToList();
                var hasMembershipArticle = PeriodCalculator.HasMembershipArticle(Products, products);

                // The period is calculated for every invoice but used only when a membership
                // article is present. Otherwise both dates stay at the current time.
                var periodOfValidity = PeriodCalculator.CalculateMembership(customer, Products);
                DateTime? fromDate = DateTime.Now;
                DateTime? toDate = DateTime.Now;
                if (hasMembershipArticle)
                {
                    fromDate = periodOfValidity.StartDate;
                    toDate = periodOfValidity.EndDate;
                }

                // VendatorOrderDatum must be eight digits in year, month, day order. Anything else
                // throws FormatException, and this invoice fails before anything is created.
                var vdOrderDate = DateTime.ParseExact(invoice.VendatorOrderDatum, "yyyyMMdd", CultureInfo.InvariantCulture);

                // The agreement has to exist first, because every line is created under its id.
                var agreementResponse = CreateSMSRentalAgreement(invoice, customer, fromDate, toDate, vdOrderDate, hasMembershipArticle);

                CreateSMSRentalAgreementLines(agreementResponse, invoice, fromDate, toDate);

                return agreementResponse.RentalAgreementId;
            }

            catch (Exception ex)
            {
                LogController.log.Debug($"Misslyckades att skapa order", ex);
                throw;
            }
        }

        /// <summary>
        /// Needs both a default invoice address and a default delivery address for the customer,
        /// and throws if either is missing. It builds the agreement header from the customer, the
        /// invoice, the settings and those addresses, then creates it and returns the provider's
        /// response.
        /// </summary>
        private SMSRentalAgreementResponse CreateSMSRentalAgreement(VBSInvoice invoice, Customer customer, DateTime? fromDate, DateTime? toDate, DateTime vdOrderDate, bool hasMembershipArticle)
        {
            var addresses = Task.Run(async () => await BusinessRelationAddressProvider.ListAsync(customer.BusinessRelationID)).GetAwaiter().GetResult();

            var address = addresses.FirstOrDefault(x => x.AddressType == (int)AddressTypeENUM.Fakturaadress && x.IsDefault.Value);
            var deliveryAddress = addresses.FirstOrDefault(x => x.AddressType == (int)AddressTypeENUM.Leveransadress && x.IsDefault.Value);

            // The native name of the configured country goes into both address county-name fields.
            // RegionInfo throws if CountryId is not a valid region name.
            var countryName = new RegionInfo(Settings.CountryId).NativeName;

            if (address == null || deliveryAddress == null)
            {
                throw new InvalidOperationException("No addresses found");
            }

            // Customer group "3" gets the half-year invoice group and rental group, and any other
            // group gets the yearly ones. The agreement type is the customer group id.
            // OrderHeaderNote holds the membership end date as yyyy-MM-dd when it is set and later
            // than a hundred years ago; otherwise it is empty.
            SMSRentalAgreement agreement = new SMSRentalAgreement
            {
                RentalAgreementID = null,
                BusinessRelationID = customer.BusinessRelationID,
                ExpectedRentalFromDate = fromDate,
                ExpectedRentalToDate = toDate,
                RentalPeriodFromDate = fromDate,
                RentalPeriodToDate = toDate,
                SalesRef = customer.ContactPersonValue,
                OrderDate = vdOrderDate,
                ExternalOrder = invoice.VendatorOrdernr,
                ExternalInvoice = invoice.MembershipNumber,
                LanguageID = Settings.LanguageId,
                ContactEmail = invoice.KundReferens,
                RentalAgreementTypeID = customer.CustomerGroupID,
                RentalInvoiceGroup = customer.CustomerGroupID == "3" ? "Halvår" : "År",
                RentalGroupId = customer.CustomerGroupID == "3" ? "6-mån" : "Medlem",
                InternalNote = "",
                OrderHeaderNote = customer.FF_ToDate != null && customer.FF_ToDate > DateTime.Now.AddYears(-100)
                                                            ? customer.FF_ToDate.Value.ToString("yyyy-MM-dd")
                                                            : string.Empty
            };

            // Posting code, payment term and tax context come from the connection settings, not
            // from the customer.
            agreement.FK_CustomerPostingCodeId = Settings.PostingCodeId;
            agreement.OrderHeaderFK_PaymentTermId = Settings.PaymentTermId;
            agreement.OrderHeaderFK_TaxContextId = Settings.TaxContextId;
            
            agreement.OrderHeaderDeliveryAddressEmail = deliveryAddress.AddressEmail;
            agreement.OrderHeaderDeliveryAddressPhone = deliveryAddress.AddressPhone;
            agreement.OrderHeaderDeliveryAddressAddressOwnerName = deliveryAddress.AddressOwnerName;
            agreement.OrderHeaderDeliveryAddressStreet = deliveryAddress.Street;
            agreement.OrderHeaderDeliveryAddressStreetNumber = deliveryAddress.StreetNumber;
            agreement.OrderHeaderDeliveryAddressZipCodeDataCityname = deliveryAddress.CityName;
            agreement.OrderHeaderDeliveryAddressZipCodeDataCountyName = countryName;
            agreement.OrderHeaderDeliveryAddressZipCodeDataFK_CountryID = deliveryAddress.CountryID;
            agreement.OrderHeaderDeliveryAddressZipCodeDataZipname = deliveryAddress.ZipName;

            // The invoice e-mail comes from the file. All other invoice address fields come from
            // the customer's default invoice address.
            agreement.InvoiceAddressEmail = invoice.EpostFaktura;
            agreement.OrderHeaderInvoiceAddressAddressOwnerName = address.AddressOwnerName;
            agreement.OrderHeaderInvoiceAddressPhone = address.AddressPhone;
            agreement.OrderHeaderInvoiceAddressAddressName = address.AddressOwnerName;
            agreement.OrderHeaderInvoiceAddressStreet = address.Street;
            agreement.OrderHeaderInvoiceAddressStreetNumber = address.StreetNumber;
            agreement.OrderHeaderInvoiceAddressZipCodeDataCityname = address.CityName;
            agreement.OrderHeaderInvoiceAddressZipCodeDataCountyName = countryName;
            agreement.OrderHeaderInvoiceAddressZipCodeDataFK_CountryID = address.CountryID;
            agreement.OrderHeaderInvoiceAddressZipCodeDataZipname = address.ZipName;

            // Without a membership article, the group and type values set in the initializer are
            // replaced by these fixed values.
            if (!hasMembershipArticle)
            {
                agreement.RentalInvoiceGroup = "Dag";
                agreement.RentalGroupId = "Bidrag";
                agreement.RentalAgreementTypeID = "B";
            }

            return Task.Run(async () => await SMSAgreementProvider.CreateAsync(agreement)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Creates lines in item order and waits for each one before starting the next. Article
        /// rows and text rows go to separate methods. Any other row type throws, and the agreement
        /// and the lines created before it remain.
        /// </summary>
        internal void CreateSMSRentalAgreementLines(SMSRentalAgreementResponse agreementResponse, VBSInvoice invoice, DateTime? fromDate, DateTime? toDate)
        {
            foreach (var line in invoice.Items)
            {
                if (line is VBSInvoice.VBSInvoiceArticleRow artrow)
                    Task.Run(() => ProcessArticleRow(artrow, agreementResponse, fromDate, toDate)).GetAwaiter().GetResult();
                else if (line is VBSInvoice.VBSInvoiceTextRow txtrow)
                    Task.Run(() => ProcessTextRow(txtrow, agreementResponse)).GetAwaiter().GetResult();
                else
                    throw new InvalidOperationException("Unknown row type");
            }
        }

        /// <summary>
        /// Non-membership articles get a line dated now, with interval types 0 and no service
        /// object. Membership articles get the agreement period, interval types 60 and a
        /// ServiceObjectID equal to the product number, whose existence ValidateAndAddInvoice
        /// checked. The sales unit comes from the matching entry in Products.
        /// </summary>
        internal async Task ProcessArticleRow(VBSInvoice.VBSInvoiceArticleRow line, SMSRentalAgreementResponse agreementResponse, DateTime? fromDate, DateTime? toDate)
        {
            var product = Products.FirstOrDefault(x => x.ProductId == line.ProdNo);

            if (!PeriodCalculator.IsMembershipArticle(Products, line.ProdNo))
            {
                var factor = 1;

                var rentalAgreementLine = new SMSRentalAgreementLine()
                {
                    RentalAgreementID = agreementResponse.RentalAgreementId,

                    // Order information
                    OrderLineQuantity = line.Quantity,
                    RentalTermsPrice = line.PriceEach,

                    // Other Values
                    OrderLineConversionFactor = factor,

                    // Product
                    ProductID = line.ProdNo,
                    UnitID = product.SalesSetupUnitId,
                    LineText = line.Descr,

                    // Period
                    FromDate = DateTime.Now,
                    ToDate = DateTime.Now,
                    RentalPeriodFromDate = DateTime.Now,
                    RentalPeriodToDate = DateTime.Now,

                    RentalTermsInvoiceIntervalType = 0,
                    RentalTermsPriceIntervalType = 0
                };

                await SMSAgreementLineProvider.CreateAsync(agreementResponse.RentalAgreementId, rentalAgreementLine);
            }
            else
            {
                var rentalAgreementLine = new SMSRentalAgreementLine()
                {
                    RentalAgreementID = agreementResponse.RentalAgreementId,
                    ProductID = line.ProdNo,
                    FromDate = fromDate,
                    ToDate = toDate,
                    OrderLineConversionFactor = 1,
                    UnitID = product.SalesSetupUnitId,
                    RentalTermsPrice = line.PriceEach,
                    OrderLineQuantity = line.Quantity,
                    ServiceObjectID = line.ProdNo,
                    LineText = line.Descr,
                    RentalPeriodFromDate = fromDate,
                    RentalPeriodToDate = toDate,
                    RentalTermsInvoiceIntervalType = 60,
                    RentalTermsPriceIntervalType = 60
                };
                await SMSAgreementLineProvider.CreateAsync(agreementResponse.RentalAgreementId, rentalAgreementLine);
            }
        }

        /// <summary>
        /// A text row becomes a sales line that carries only the agreement id and the text.
        /// Product, unit, quantity, price, tax and amount are left null.
        /// </summary>
        internal async Task ProcessTextRow(VBSInvoice.VBSInvoiceTextRow line, SMSRentalAgreementResponse agreementResponse)
        {
            var rentalAgreementSalesLine = new SMSRentalAgreementSalesLine()
            {
                RentalAgreementID = agreementResponse.RentalAgreementId,

                // Product
                ProductId = null,

                // Order information
                UnitId = null,
                OrderLineQuantity = null,

                // Text
                OrderLineText = line.Descr,
                PriceUnits = null,

                // Tax
                TaxRateId = null,
                TaxContextId = null,
                TaxItemId = null,

                // Amount
                TotalAmount = null,

                // Other
                PriceUnit = null
            };

            await SMSAgreementLineProvider.CreateAsync(agreementResponse.RentalAgreementId, rentalAgreementSalesLine);
        }

        /// <summary>
        /// Maps the file model to a VBSInvoice. Header fields are copied, Information is
        /// word-wrapped into text rows placed first, and then each item becomes a text row or an
        /// article row in file order. A blank Kundnr throws before anything is mapped. A row that
        /// fails is rethrown with its row number, and every error is logged before leaving.
        /// </summary>
        internal static VBSInvoice CreateFrom(InvoiceModel model)
        {
            try
            {
                var invoice = new VBSInvoice();

                if (string.IsNullOrWhiteSpace(model.Kundnr))
                {
                    throw new Exception("Input string was not in a correct format.");
                }

                invoice.MembershipNumber = model.Kundnr;
                invoice.KundReferens = model.KundReferens;
                invoice.VendatorSaljare = model.VendatorSaljare;
                invoice.VendatorOrdernr = model.VendatorOrdernr;
                invoice.Medlemstart = model.Medlemstart;
                invoice.Medlemslut = model.Medlemslut;
                invoice.VendatorOrderDatum = model.VendatorOrderDatum;
                invoice.EpostFaktura = model.EpostFaktura;

                if (!string.IsNullOrEmpty(model.Information))
                {
                    // Wraps to the width given by OrdLnFieldLengthHelper.Descr, giving one text
                    // row per wrapped line.
                    var lines = WordWrapperHelper.WordWrap(model.Information, OrdLnFieldLengthHelper.Descr);
                    foreach (var line in lines)
                    {
                        invoice.Items.Add(new VBSInvoice.VBSInvoiceTextRow() { Descr = line });
                    }
                }

                var artrowtype = typeof(InvoiceModel.InvoiceArticleRow);
                var textrowtype = typeof(InvoiceModel.InvoiceTextRow);
                foreach (var row in model.Items)
                {
                    try
                    {
                        // Empty text rows are dropped. Article rows with empty text are kept, with
                        // Descr left unset.
                        if (textrowtype.IsInstanceOfType(row))
                        {
                            if (!string.IsNullOrEmpty(row.Text))
                            {
                                invoice.Items.Add(new VBSInvoice.VBSInvoiceTextRow() { Descr = row.Text });
                            }
                        }
                        else if (artrowtype.IsInstanceOfType(row))
                        {
                            // An exception while building this row, for example from GetPriceEach,
                            // is caught below and rethrown with the row number.
                            var artrow = new VBSInvoice.VBSInvoiceArticleRow()
                            {
                                ProdNo = ((InvoiceModel.InvoiceArticleRow)row).ArtNo,
                                PriceEach = ((InvoiceModel.InvoiceArticleRow)row).GetPriceEach(),
                                Quantity = ((InvoiceModel.InvoiceArticleRow)row).Antal
                            };
                            if (!string.IsNullOrEmpty(row.Text))
                            {
                                artrow.Descr = row.Text;
                            }
                            invoice.Items.Add(artrow);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Misslyckades ovandla rad: {row.RadNr}", ex);
                    }
                }

                return invoice;
            }
            catch (Exception ex)
            {
                LogController.log.Debug($"VBSInvoice::CreateFrom", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Loops over a copy so that duplicates can be removed from the list during the loop. A
        /// duplicate is removed and gets one Duplicate entry. Any other invoice is checked by
        /// ValidateModel and gets one ValidationFailure entry per error, but stays in the list.
        /// </summary>
        private void ValidateInvoices(List<VBSInvoice> invoices)
        {
            var invoicesArray = invoices.ToArray();

            LogController.Instance.NewMessage("Validerar data.");
            LogController.Instance.ProgressEventBegin(invoices.Count);
            foreach (var invoice in invoicesArray)
            {
                if (Exists(invoice))
                {
                    var message = $"Kan ej skapa då det är dubblett för Medlem/Ordernr {invoice.MembershipNumber},{invoice.VendatorOrderDatum}";
                    LogController.Instance.NewMessage(message);

                    invoices.Remove(invoice);
                    Results.Add(new SyncInvoiceResult()
                    {
                        ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = message } },
                        Result = SyncResults.Duplicate,
                        Message = "Dublett",
                        VbsInvoice = invoice,
                        Invoice = null
                    });
                }
                else
                {

                    var errors = ValidateModel(invoice);

                    if (errors != null && errors.Any())
                    {
                        foreach (var error in errors)
                        {
                            Results.Add(new SyncInvoiceResult()
                            {
                                ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = error.Message } },
                                Result = SyncResults.ValidationFailure,
                                Message = "Valideringsfel",
                                VbsInvoice = invoice,
                                Invoice = null
                            });
                        }
                    }
                }
            }
        }

        internal bool ContainsArticle(string productNo, List<Product> products)
        {
            return products.Any(product => product.ProductId == (productNo));
        }

        /// <summary>
        /// Reports a missing customer and each distinct, non-empty product number that is not in
        /// the product list, which is fetched again for each call. Example: items A, A, an empty
        /// number and X, with only A known, give a single error for X.
        /// </summary>
        internal VBSInvoice.InvoiceValidationErrors[] ValidateModel(VBSInvoice invoice)
        {
            var products = Task.Run(async () => await ProductProvider.ListAsync()).GetAwaiter().GetResult();

            IList<VBSInvoice.InvoiceValidationErrors> errors = new List<VBSInvoice.InvoiceValidationErrors>();

            if ((MembershipService.GetCustomerByMembership(CustomerProvider, invoice.MembershipNumber)) == null)
            {
                var error = new VBSInvoice.InvoiceValidationErrors() { Message = "Kundnr saknas: " + invoice.MembershipNumber };
                LogController.Instance.ItemError(error.Message, null);
                errors.Add(error);
            }

            var artrowtype = typeof(VBSInvoice.VBSInvoiceArticleRow);

            List<String> productNos =
                    invoice.Items.Where(x => artrowtype.IsInstanceOfType(x)).Select(x => ((VBSInvoice.VBSInvoiceArticleRow)x).ProdNo).Distinct().ToList();

            // After Distinct at most one empty product number remains, so one Remove drops it.
            // Empty numbers are never reported as missing.
            if (productNos.Contains(string.Empty))
                productNos.Remove(string.Empty);
            foreach (var productNo in productNos)
            {
                if(!ContainsArticle(productNo, products))
                {
                    var error = new VBSInvoice.InvoiceValidationErrors() { Message = $"Artikel saknas: {productNo:s}" };
                    LogController.Instance.ItemError(error.Message, null);
                    errors.Add(error);
                }
            }

            return errors.ToArray();
        }

        /// <summary>
        /// A blank membership number, or an order date not in yyyyMMdd form, counts as not
        /// existing, and the invoice goes on to ValidateModel. Otherwise the provider is asked
        /// about the vendor order number and date. Any reply other than the exact text "False",
        /// including null or a differently cased value, counts as a duplicate.
        /// </summary>
        internal bool Exists(VBSInvoice vbsinvoice)
        {
            if (string.IsNullOrWhiteSpace(vbsinvoice.MembershipNumber))
            {
                return false;
            }


            if (!DateTime.TryParseExact(vbsinvoice.VendatorOrderDatum, "yyyyMMdd",
                            System.Globalization.DateTimeFormatInfo.InvariantInfo,
                            System.Globalization.DateTimeStyles.None,
                            out DateTime parsedDate))
            {
                return false;
            }

            var agreementExists = Task.Run(async () => await SMSAgreementProvider.ExistsAsync(vbsinvoice.VendatorOrdernr, parsedDate)).GetAwaiter().GetResult();

            return agreementExists.RentalAgreementExists != "False"; 
        }

        /// <summary>
        /// Calls GetArticleNumbers on each invoice. A throw is recorded on the result object passed
        /// in, which is then added to Results, so CheckForValidationErrors sees it as a
        /// ParseFailure.
        /// </summary>
        private void UpdateInvoiceProperties(List<VBSInvoice> invoices, SyncInvoiceResult result)
        {
            LogController.Instance.NewMessage("Uppdaterar egenskaper.");

            LogController.Instance.ProgressEventBegin(invoices.Count);
            foreach (var invoice in invoices)
            {
                try
                {
                    invoice.GetArticleNumbers();
                }
                catch (Exception ex)
                {
                    LogController.log.Debug($"Misslyckades att uppdatera egenskaper ut data ur fil", ex);
                    result.Result = SyncResults.ParseFailure;
                    result.Message = "Misslyckades att uppdatera egenskaper ut data ur fil: " + ex.Message;
                    result.ValidationErrors = new[] { new VBSInvoice.InvoiceValidationErrors() { Message = ex.Message } };
                    Results.Add(result);
                }
                finally
                {
                    LogController.Instance.ProgressEventStep(1);
                }
            }
        }

        /// <summary>
        /// Logs each failing entry with its order number and message, then throws, which ends
        /// ImportFile for this file. Entries built with Invoice set to null log an empty order
        /// number.
        /// </summary>
        private void CheckForValidationErrors()
        {
            if (Results.Any(x => x.Result == SyncResults.ValidationFailure || x.Result == SyncResults.ParseFailure || x.Result == SyncResults.Duplicate))
            {
                LogController.log.Error("Filen innehåller felaktig data");
                foreach (var invoiceResult in Results.Where(x => x.Result == SyncResults.ValidationFailure || x.Result == SyncResults.ParseFailure || x.Result == SyncResults.Duplicate))
                {
                    LogController.log.Error($"Faktura {invoiceResult.Invoice?.VendatorOrdernr} är felaktig: {invoiceResult.Message}");
                }
                throw new Exception("Filen innehåller felaktig data");
            }
        }

        /// <summary>
        /// Reads the whole file as ISO-8859-1, repairs Swedish letters, parses the text and maps
        /// every faktura element under any Fakturor element, at any depth, to an InvoiceModel.
        /// Errors are logged and rethrown.
        /// </summary>
        private void LoadXML(string filename)
        {
            try
            {
                Encoding encoding = Encoding.GetEncoding("ISO-8859-1");

                string fileContent;
                using (StreamReader sr = new StreamReader(filename, encoding))
                {
                    fileContent = sr.ReadToEnd();
                }

                fileContent = ReplaceMisformattedCharacters(fileContent);


                var doc = XDocument.Parse(fileContent);
                // The empty namespace matches only names without a namespace, so elements under a
                // default namespace declaration would not be found.
                XNamespace ns = "";

                var invoices = doc.Descendants(ns + "Fakturor")
                     .Elements(ns + "faktura")
                     .ToArray();

                Invoices =
                    invoices.Select((node) => InvoiceModel.CreateFrom(node))
                    .ToArray();

                SetFileImportDate(doc, ns);

            }
            catch (Exception ex)
            {
                LogController.log.Debug($"LoadXML::", ex);
                throw;
            }
        }

        /// <summary>
        /// Turns the two-character sequences that UTF-8 å, ä and ö become when read as ISO-8859-1
        /// back into those letters. Other letters, such as upper case Å, are left as they are, and
        /// null input returns null.
        /// </summary>
        private string ReplaceMisformattedCharacters(string input)
        {
            return input?.Replace("Ã¥", "å")?.Replace("Ã¤", "ä")?.Replace("Ã¶", "ö");
        }

        /// <summary>
        /// Starts from yesterday, then uses the root exportdate attribute if it is present and
        /// parses under the current culture. A parse failure is only logged and keeps yesterday.
        /// </summary>
        private void SetFileImportDate(XDocument document, XNamespace ns)
        {
            FileDate = DateTime.Now.AddDays(-1);
            var exportdate = document.Root.Attribute(ns + "exportdate");
            if (exportdate == null) return;

            var date = exportdate.Value;
            try
            {

                FileDate = DateTime.Parse(date);
            }
            catch (Exception ex)
            {
                LogController.log.Debug($@"Kunde inte tolka något datum från texten ""{date}"": {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Returns only ValidationFailure entries. Duplicates and parse failures are left out.
        /// </summary>
        internal SyncInvoiceResult[] GetFailedValidations()
        {
            return Results.Where(x => x.Result == SyncResults.ValidationFailure).ToArray();
        }
    }
}
