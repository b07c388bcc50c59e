/*
 * Builds a day's report of settled customer invoices, turns it into export rows, and writes
 * payment dates back to customer records. GetExportInvoiceStatusModel fetches closed, fully paid
 * customer transactions for a date and groups them by customer and close date. It picks one
 * transaction per group and pairs it with its sales order journal and rental agreement; a
 * transaction with no journal instead gets a journal built from the backup spreadsheet that
 * ParseBackUpExcel reads. GetInvoiceStatus maps those pairs to export rows and decides paid or
 * written off. For paid rows it calls UpdateCustomer, which writes the business relation and then,
 * through UpdateCustomerDates, the customer. Every provider call blocks on Task.Run, so these
 * methods are synchronous from the caller's side.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using OfficeOpenXml;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using DraneRen.Controllers;
using DraneRen.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Models;

namespace DraneRen.Features.Invoice.InvoiceStatusReport
{

    /// <summary>
    /// Its only fields are provider references and a shared culture, so an instance keeps no state
    /// between calls and each method fetches what it needs again.
    /// </summary>
    public class ExportInvoiceStatusService
    {
        private readonly ISalesOrderJournalProvider _salesOrderJournalProvider;
        private readonly ICustomerTransactionProvider _customerTransactionProvider;
        private readonly ISMSRentalAgreementProvider _smsRentalAgreementProvider;
        private readonly ICustomerProvider _customerProvider;
        private readonly IBusinessRelationProvider _businessRelationProvider;
        /// <summary>
        /// Parsing spreadsheet text with one fixed culture makes date reading independent of the
        /// server's regional settings.
        /// </summary>
        private static readonly CultureInfo SwedishCulture = new CultureInfo("sv-SE");

        public ExportInvoiceStatusService(ISalesOrderJournalProvider salesOrderJournalProvider, ICustomerTransactionProvider customerTransactionProvider, ISMSRentalAgreementProvider smsRentalAgreementProvider, ICustomerProvider customerProvider, IBusinessRelationProvider businessRelationProvider)
        {
            _salesOrderJournalProvider = salesOrderJournalProvider;
            _customerTransactionProvider = customerTransactionProvider;
            _smsRentalAgreementProvider = smsRentalAgreementProvider;
            _customerProvider = customerProvider;
            _businessRelationProvider = businessRelationProvider;
        }

        /// <summary>
        /// The date is used twice: it is passed to the transaction query, and it breaks ties inside
        /// multi-item groups by matching journal posting dates. The result has at most one dto per
        /// group. Some skipped groups are logged and others are dropped silently. The transactions
        /// put into the result are changed in place: posting date, due date, invoice number and, on
        /// one path, amount signs.
        /// </summary>
        internal List<InvoiceStatusDto> GetExportInvoiceStatusModel(DateTime dt)
        {
            var items = new List<InvoiceStatusDto>();

            // The backup sheet is read once per call from the Resources folder under the
            // application's base directory, and only the journal-less path below consults it.
            var backUpAlternative = ParseBackUpExcel(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Resources","open invoices.xlsx"));

            // GetAwaiter().GetResult() blocks until the list arrives and rethrows the provider's
            // exception directly rather than wrapped in an AggregateException.
            var customerTransactions = Task.Run(async () => await _customerTransactionProvider.ListAsync(dt, false)).GetAwaiter().GetResult();

            // Vouchers starting with "A" are excluded, but null or empty vouchers are kept. Only
            // closed transactions with nothing remaining pass. All transactions of one customer
            // closed on the same date form one group.
            var results =  customerTransactions
                .Where(x => string.IsNullOrEmpty(x.Voucher) || !x.Voucher.StartsWith("A"))
                .Where(x => x.AmountRemainingCompanyCurrency == 0 && x.Closed)
                .GroupBy(x => new { x.CustomerID, x.ClosedDate })
                .ToList();

            foreach (var grouping in results)
            {
                var candidates = new List<CustomerTransaction>();

                // A group of several items is narrowed to a single candidate only when every item
                // has a journal; if any item lacks one, candidates stays empty and the whole group
                // is used below.
                if (grouping.Count() > 1)
                {
                    if (grouping.All(x => x.SalesOrderJournalID != Guid.Empty))
                    {
                        var journals = new List<SalesOrderJournal>();
                        foreach (var itemInGroup in grouping)
                        {
                            // Each item's posting date is copied from its journal here, or set to
                            // null when no journal comes back, so the date-match fallback below
                            // depends on this loop running first.
                            var itemJournal = Task.Run(async () => await _salesOrderJournalProvider.GetAsync(itemInGroup.SalesOrderJournalID.ToString()))
                                .GetAwaiter().GetResult();

                            journals.Add(itemJournal);

                            itemInGroup.CustomerTransactionPostingDate = itemJournal?.PostingDate;
                        }

                        CustomerTransaction customerTransaction = null;

                        // For exactly two items, a pair of "K" vouchers that cancel out picks the
                        // negative one; for example, -1000 and +1000 sum to 0, so the -1000 item
                        // is chosen. A -1000 and +900 pair picks nothing and falls through to the
                        // date match.
                        if (grouping.Count() == 2)
                        {
                            var item1 = grouping.FirstOrDefault(x =>
                                x.Voucher?.StartsWith("K") == true && x.TransactionAmountCompanyCurrency < 0);
                            var item2 = grouping.FirstOrDefault(x =>
                                 x.Voucher?.StartsWith("K") == true && x.TransactionAmountCompanyCurrency > 0);

                            if (item1 != null && item2 != null && item1.TransactionAmountCompanyCurrency + item2.TransactionAmountCompanyCurrency == 0)
                            {
                                customerTransaction = item1;
                            }
                        }


                        if (customerTransaction == null)
                        {
                            // The fallback takes the first item whose journal posting date falls
                            // on the requested day, comparing dates only and ignoring the time.
                            customerTransaction = grouping.FirstOrDefault(x =>
                                 x.CustomerTransactionPostingDate.HasValue && x.CustomerTransactionPostingDate.Value.Date == dt.Date);
                        }

                        // When neither rule matches, the group is dropped without a log message.
                        if (customerTransaction == null)
                        {
                            continue;
                        }
                        candidates = new List<CustomerTransaction>() { customerTransaction };

                    }



                }

                // Single-item groups, and groups where some item has no journal, arrive here with
                // no candidates and take the whole group.
                if (!candidates.Any())
                {
                    candidates = grouping.ToList();
                }

                CustomerTransaction selectedItem = null;

                CustomerTransaction otherItem = null;

                // Among several candidates a "K" voucher is preferred, then any non-blank voucher.
                // A lone candidate is taken whatever its voucher, so selection only fails when
                // several candidates all have blank vouchers.
                if (candidates.Count() > 1)
                {
                    selectedItem = candidates.FirstOrDefault(x => x.Voucher?.StartsWith("K") == true);

                    if (selectedItem == null)
                    {
                        selectedItem = candidates.FirstOrDefault(x =>
                            !string.IsNullOrWhiteSpace(x.Voucher));
                    }
                }
                else
                {
                    selectedItem = candidates.FirstOrDefault();
                }

                if (selectedItem == null)
                {
                    LogController.Instance.NewMessage(
                        $"Flera transaktioner hittades utan matcha regler för välja ut underlag att återrapportera");
                    continue;
                }

                // The comparison is by reference, so otherItem is null when there is one
                // candidate; it serves only as a source for a missing invoice number.
                otherItem = candidates.FirstOrDefault(x => x != selectedItem);





                // A transaction without a journal gets a journal built from the backup sheet row
                // and the customer record instead of one fetched from the provider.
                if (selectedItem.SalesOrderJournalID == Guid.Empty)
                {
                    // Agreements are filtered by business relation equal to the customer ID, and
                    // the first one ending in 2025 or later is kept. It may be null, and a null
                    // agreement does not block the row below.
                    var smsRentalAgreements = Task.Run(async () =>
                        await _smsRentalAgreementProvider.ListAsync(new List<FilterParameter>
                        {
                    new FilterParameter
                    {
                        Field = "OrderHeader:OrderHeaderFK_BusinessRelationId",
                        Operator = Operator.Equals,
                        Value = selectedItem.CustomerID
                    }
                        })).GetAwaiter().GetResult();

                    var item = smsRentalAgreements
                        .FirstOrDefault(x => x.ExpectedRentalToDate.HasValue && x.ExpectedRentalToDate.Value.Year >= 2025);


                        // The sheet row is matched by exact string equality between its first
                        // column and the customer ID.
                        var backUpItem = backUpAlternative.FirstOrDefault(x =>
                        x.OrganizationNumber == selectedItem.CustomerID);

                    var customerRecord = Task.Run(async () =>
                        await _customerProvider.GetAsync(selectedItem.CustomerID)).GetAwaiter().GetResult();

                    // Both are required because the journal built below reads fields from each of
                    // them.
                    if (backUpItem == null || customerRecord == null)
                    {
                        LogController.Instance.NewMessage(
                           $"Fanns inga backup alternativ för fånga betalning för: {selectedItem.CustomerID}");
                        continue;
                    }

                    // An agreement with a start date must span more than three days. From 1 Mar to
                    // 4 Mar gives 4 Mar < 4 Mar, which is false, so the row is skipped; 1 Mar to 5
                    // Mar is kept.
                    if (item != null && item.ExpectedRentalFromDate.HasValue && 
                        !(item.ExpectedRentalFromDate.Value.AddDays(3) < item.ExpectedRentalToDate))
                    {
                        LogController.Instance.NewMessage(
                          $"Saknas medlemsfaktura: {selectedItem.CustomerID}");
                        continue;
                    }

                    // This is computed before the sheet value replaces the posting date, so it is
                    // the transaction's own posting date minus one day (10 Mar gives 9 Mar). It is
                    // used only when the sheet has no order date, and it is null if the posting
                    // date is null.
                    var orderDate = selectedItem.CustomerTransactionPostingDate?.AddDays(-1);
                    // Sheet dates win when they parsed; otherwise the transaction keeps its own
                    // values.
                    selectedItem.CustomerTransactionPostingDate = backUpItem?.PostingDate ?? selectedItem.CustomerTransactionPostingDate;
                    selectedItem.DueDate = backUpItem?.DueDate ?? selectedItem.DueDate;

                    // A blank invoice number is borrowed from the other candidate; with no other
                    // candidate, the group is dropped silently.
                    if (string.IsNullOrEmpty(selectedItem.Invoice))
                    {
                        if (otherItem == null && selectedItem.SalesOrderJournalID == Guid.Empty)
                        {
                            continue;
                        }
                        selectedItem.Invoice = otherItem.Invoice;
                    }

                    // Amounts are made non-negative only on this path; the journal path keeps the
                    // sign, which GetInvoiceStatus reads to choose the state.
                    selectedItem.TransactionAmountCompanyCurrency = Math.Abs(selectedItem.TransactionAmountCompanyCurrency);
                    selectedItem.AmountRemainingCompanyCurrency = Math.Abs(selectedItem.AmountRemainingCompanyCurrency);

                    // The built journal carries the customer's short name in ExternalInvoice,
                    // which GetInvoiceStatus exports as the customer number, and the sheet's
                    // column 28 as the external order.
                    items.Add(new InvoiceStatusDto
                    {
                        Transaction = selectedItem,
                        Journal = new SalesOrderJournal
                        {
                            ExternalOrder = backUpItem.VendatorOrderNumber,
                            PostingDate = backUpItem.PostingDate ?? selectedItem.CustomerTransactionPostingDate,
                            ExternalInvoice = customerRecord.CompanyShortName,
                            OrderDate = backUpItem.VendatorOrderDate ?? orderDate
                        },
                        Agreement = item
                    });

                    // This skips the journal lookup below, which only applies to transactions that
                    // have a journal.
                    continue;
                }

                // A missing journal is logged and the group skipped.
                var journal = Task.Run(async () =>
                    await _salesOrderJournalProvider.GetAsync(selectedItem.SalesOrderJournalID.ToString())).GetAwaiter().GetResult();

                if (selectedItem == null || journal == null)
                {
                    LogController.Instance.NewMessage($"Inga transaktioner eller journaler hittades");
                    continue;
                }

                // The agreement is looked up by the journal's rental agreement ID and the first
                // hit is taken; a null result is still stored, and UpdateCustomer returns early
                // for it.
                var sMSRentalAgreements = Task.Run(async () =>
                    await _smsRentalAgreementProvider.ListAsync(new List<FilterParameter>
                    {
                    new FilterParameter
                    {
                        Field = "SMSRentalAgreement:RentalAgreementId",
                        Operator = Operator.Equals,
                        Value = journal.RentalAgreementID
                    }
                    })).GetAwaiter().GetResult();

                var smsRentalAgreement = sMSRentalAgreements.FirstOrDefault();

                var customer = Task.Run(async () => await _customerProvider.GetAsync(selectedItem.CustomerID))
                    .GetAwaiter().GetResult();

                // The journal's own value is kept when present; otherwise the fetched journal
                // object is filled with the customer's short name.
                if (string.IsNullOrEmpty(journal.ExternalInvoice))
                {
                    journal.ExternalInvoice = customer?.CompanyShortName;
                }

                // Unlike the journal-less path, a missing invoice number here does not drop the
                // group; it may stay empty.
                if (string.IsNullOrEmpty(selectedItem.Invoice) && otherItem != null)
                {
                    selectedItem.Invoice = otherItem.Invoice;
                }


                items.Add(new InvoiceStatusDto
                {
                    Transaction = selectedItem,
                    Journal = journal,
                    Agreement = smsRentalAgreement
                });
            }

            return items;
        }





        /// <summary>
        /// Row 1 is treated as a header and each later row up to the used range's last row becomes
        /// one model, blank rows included. Dates come from the cell's formatted Text, so they parse
        /// as displayed in the sheet, and text that fails to parse leaves the field null instead of
        /// throwing.
        /// </summary>
        public static List<BackUpOpenInvoicesModel> ParseBackUpExcel(string filePath)
        {
            var invoices = new List<BackUpOpenInvoicesModel>();
            using (var package = new ExcelPackage(new FileInfo(filePath)))
            {
                var worksheet = package.Workbook.Worksheets[1];

                int rowCount = worksheet.Dimension.Rows;
                for (int row = 2; row <= rowCount; row++)
                {
                    DateTime? vendatorOrderDate = null;
                    // Columns used: 1 for organization number, 9 for posting date, 10 for due
                    // date, 28 for order number and 29 for order date.
                    if (DateTime.TryParse(worksheet.Cells[row, 29].Text, SwedishCulture, DateTimeStyles.None, out var odt))
                    {
                        vendatorOrderDate = odt;
                    }

                    DateTime? dueDate = null;
                    if (DateTime.TryParse(worksheet.Cells[row, 10].Text, SwedishCulture, DateTimeStyles.None, out var ddt))
                    {
                        dueDate = ddt;
                    }

                    DateTime? postingDate = null;
                    if (DateTime.TryParse(worksheet.Cells[row, 9].Text, SwedishCulture, DateTimeStyles.None, out var pdt))
                    {
                        postingDate = pdt;
                    }

                    var invoice = new BackUpOpenInvoicesModel
                    {
                        OrganizationNumber = worksheet.Cells[row, 1].Text, // Column A
                        VendatorOrderNumber = worksheet.Cells[row, 28].Text,
                        VendatorOrderDate = vendatorOrderDate,
                        DueDate = dueDate,
                        PostingDate = postingDate

                    };

                    invoices.Add(invoice);
                }
            }

            return invoices;
        }

        /// <summary>
        /// Each dto becomes one row, and dates are written as yyyy-MM-dd. A missing journal date
        /// becomes an empty string, but a missing close date leaves PayDate null. Paid rows also
        /// trigger remote writes, so calling this method is not free of side effects.
        /// </summary>
        internal ExportInvoiceStatusModel[] GetInvoiceStatus(List<InvoiceStatusDto> invoiceStatuses)
        {
            var items = new List<ExportInvoiceStatusModel>();

            foreach (var invoiceStatus in invoiceStatuses)
            {
                var item = new ExportInvoiceStatusModel
                {
                    InvoiceNo = invoiceStatus.Transaction.Invoice,
                    PayDate = invoiceStatus.Transaction.ClosedDate?.ToString("yyyy-MM-dd"),
                    Amount = invoiceStatus.Transaction.TransactionAmountCompanyCurrency,
                    CustNo = invoiceStatus.Journal.ExternalInvoice ?? string.Empty,
                    VendatorOrderNo = invoiceStatus.Journal.ExternalOrder,
                    Invoicedate = invoiceStatus.Journal?.OrderDate?.ToString("yyyy-MM-dd") ?? string.Empty,
                    VendatorOrderDate = invoiceStatus.Journal.PostingDate?.ToString("yyyy-MM-dd") ?? string.Empty,
                };

                // The sign is read before the absolute value is taken: +500 gives Betald and -500
                // gives Avskriven, as does 0.
                var invoiceState = invoiceStatus.Transaction.TransactionAmountCompanyCurrency > 0
                    ? ExportInvoiceStatusModel.InvoiceStates.Betald
                    : ExportInvoiceStatusModel.InvoiceStates.Avskriven;

                // Exported amounts are always non-negative, whatever state was chosen.
                item.Amount = Math.Abs(item.Amount);

                if (string.IsNullOrEmpty(invoiceStatus.Transaction.Voucher))
                {
                    // A blank voucher swaps the two states, so +500 with no voucher ends as
                    // Avskriven; Unknown passes through unchanged.
                    invoiceState = invoiceState switch
                    {
                        ExportInvoiceStatusModel.InvoiceStates.Unknown => invoiceState,
                       
                        ExportInvoiceStatusModel.InvoiceStates.Avskriven => ExportInvoiceStatusModel.InvoiceStates.Betald,
  
                        ExportInvoiceStatusModel.InvoiceStates.Betald => ExportInvoiceStatusModel.InvoiceStates.Avskriven,
                        _ => invoiceState
                    };
                }



                item.InvoiceState = invoiceState;

                // Each Betald row updates its customer while the list is being mapped, one row at
                // a time.
                if (item.InvoiceState == ExportInvoiceStatusModel.InvoiceStates.Betald)
                {
                    UpdateCustomer(invoiceStatus);
                }

                items.Add(item);

            }

            return items.ToArray();
        }
        /// <summary>
        /// Writes the payment onto the customer and business relation only when there is an
        /// agreement, a customer, both agreement dates, a span over three days, and a closed
        /// transaction with nothing remaining; any failed guard returns silently.
        /// </summary>
        internal void UpdateCustomer(InvoiceStatusDto invoiceStatus)
        {
            if (invoiceStatus.Agreement == null)
            {
                return;
            }

            // The customer is looked up by the agreement's business relation, not by the
            // transaction's customer ID.
            var customer = Task.Run(async () => await _customerProvider.GetAsync(invoiceStatus.Agreement.BusinessRelationID)).GetAwaiter().GetResult();

            if (customer == null)
            {
                return;
            }

            var businessRelation = Task.Run(async () => await _businessRelationProvider.GetAsync(customer.BusinessRelationID)).GetAwaiter().GetResult();

            if (invoiceStatus.Agreement?.ExpectedRentalFromDate == null ||
                invoiceStatus.Agreement.ExpectedRentalToDate == null)
            {
                return;
            }

            // This is the same three-day rule as in GetExportInvoiceStatusModel: a span from 1 Mar
            // to 4 Mar returns here.
            if (!(invoiceStatus.Agreement.ExpectedRentalFromDate.Value.AddDays(3) < invoiceStatus.Agreement.ExpectedRentalToDate))
            {
                return;
            }

            if (invoiceStatus.Transaction.AmountRemainingCompanyCurrency != 0 || !invoiceStatus.Transaction.Closed)
            {
                return;
            }

            // An existing FF_FromDate is kept and only filled in when empty, while the
            // registration date is cleared.
            customer.CustomerID = null;

            customer.FF_FromDate = customer.FF_FromDate ?? invoiceStatus.Agreement.ExpectedRentalFromDate;
            customer.FF_ToDate = invoiceStatus.Agreement.ExpectedRentalToDate;
            customer.FF_InvoiceDate = invoiceStatus.Journal.PostingDate;
            customer.FF_RegistrationDate = null;
            customer.FF_PaymentDate = invoiceStatus.Transaction.ClosedDate;
            // With a close date of 10 Mar 2025 the reference reads "Betald: 2025-03-10".
            businessRelation.DefaultReferanceId = $"Betald: {invoiceStatus.Transaction.ClosedDate.Value:yyyy-MM-dd}";

            LogController.Instance.NewMessage($"Uppdaterar kund {customer.BusinessRelationID} med betalningsdatum {invoiceStatus.Transaction.ClosedDate}");

            try
            {

                // The business relation is written before the customer, so a failing first PUT
                // leaves the customer unwritten. The exception is swallowed after logging, so the
                // loop in GetInvoiceStatus carries on.
                Task.Run(async () =>
                {
                    await _businessRelationProvider.PutAsync(businessRelation.BusinessRelationID, businessRelation);
                    await UpdateCustomerDates(customer, customer.FF_FromDate, invoiceStatus.Agreement.ExpectedRentalFromDate, invoiceStatus.Agreement.ExpectedRentalToDate);
                }).GetAwaiter().GetResult();
                
            }
            catch (Exception)
            {
                LogController.Instance.NewMessage($"Misslyckades med att uppdatera kund {customer.BusinessRelationID} med betalningsdatum {invoiceStatus.Transaction.ClosedDate}");
            }

            LogController.Instance.NewMessage($"Kund {customer.BusinessRelationID} uppdaterad med betalningsdatum {invoiceStatus.Transaction.ClosedDate}");

        }

        /// <summary>
        /// The member start date wins over the agreement start; the caller passes the customer's
        /// FF_FromDate, which is already set, so it stays unchanged. The customer ID is cleared
        /// again, so this method works the same when called on its own, and the PUT is keyed by the
        /// business relation ID.
        /// </summary>
        internal async Task UpdateCustomerDates(Customer customer, DateTime? memberFrom, DateTime? fromDate, DateTime? toDate)
        {
            customer.FF_FromDate = memberFrom ?? fromDate;
            customer.FF_ToDate = toDate;
            customer.CustomerID = null;
            await _customerProvider.PutAsync(customer.BusinessRelationID, customer);
        }



    }

}
