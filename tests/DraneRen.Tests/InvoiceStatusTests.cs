/*
 * Checks the invoice status export. Closed customer transactions, joined to their sales order
 * journals, become rows of a pipe-separated file in the FTP folder FaktStatus, whose name carries
 * the settings counter. Paid members get their period and payment dates. SeedJournal returns the
 * journal id that SeedTransaction links to, tying each transaction to an agreement, an order and a
 * member number, and SeedMember adds the customer, relation and agreement those dates come from.
 * The second test builds ExportInvoiceStatusService by hand with a journal provider that hides one
 * journal. It reads the rows without writing a file, to show that incomplete data is skipped or
 * reported without stopping the run.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Sales.Models;
using Belnolio.Figurator.Libs.Sdk.Features.SMSRentalAgreements.Interfaces;
using DraneRen.Controllers;
using DraneRen.Features.Invoice.InvoiceStatusReport;
using DraneRen.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>"Skicka fakturastatus": closed customer transactions become a status file on FTP and paid members get their dates.</summary>
    [Collection("standins")]
    public class InvoiceStatusTests
    {
        readonly StandIns s;

        public InvoiceStatusTests(StandIns standIns)
        {
            s = standIns;
            s.Use();
        }

        /// <summary>
        /// Every seeded transaction is closed with nothing remaining. Guid.Empty stands for a
        /// transaction without a journal.
        /// </summary>
        void SeedTransaction(string customer, string voucher, decimal amount, Guid journal, string invoice, DateTime? closed = null) =>
            s.Api.Seed("services/Customer/customers/transactions", new JObject
            {
                ["CustomerTransaction:FK_CustomerId"] = customer, ["Transaction:Transaction_CustomerTransactionVoucher"] = voucher,
                ["Transaction:Transaction_CustomerTransactionAmountCompanyCurrency"] = amount, ["CustomerTransaction:FK_SalesOrderJournalID"] = journal,
                ["Transaction_CustomerSupplier:Transaction_CustomerInvoice"] = invoice, ["Transaction_CustomerSupplier:Transaction_CustomerClosed"] = true,
                ["Transaction_CustomerSupplier:Transaction_CustomerAmountRemainingCompanyCurrency"] = 0m,
                ["Transaction_CustomerSupplier:Transaction_CustomerClosedDate"] = closed ?? new DateTime(2026, 11, 30)
            });

        Guid SeedJournal(string agreement, string order, string memberNo)
        {
            var id = Guid.NewGuid();
            // The order date and the posting date reappear in the status row, and the posting date
            // also becomes the member's FF_InvoiceDate.
            s.Api.Seed("services/Journal/salesorderjournals", new JObject
            {
                ["SalesOrderJournal:ID"] = id, ["OrderHeader:OrderHeaderFK_RentalAgreementId"] = agreement, ["OrderHeader:OrderHeaderExternalOrder"] = order,
                ["OrderHeader:OrderHeaderExternalInvoice"] = memberNo, ["OrderHeader:OrderHeaderOrderDate"] = new DateTime(2026, 11, 20),
                ["Transaction:TransactionPostingDate"] = new DateTime(2026, 11, 21)
            });
            return id;
        }

        void SeedMember(string id, string agreement, DateTime? memberFrom = null)
        {
            // FF_FromDate stays null unless a start date is given.
            s.Api.Seed("services/Customer/customers", new JObject { ["Customer:CustomerID"] = id, ["Customer:FK_BusinessRelationId"] = id, ["Customer:FK_CustomerGroupId"] = "1", ["Customer:FF_FromDate"] = memberFrom });
            s.Api.Seed("services/BusinessRelation/businessrelations", new JObject { ["BusinessRelation:BusinessRelationID"] = id });
            // The agreement's 2027 period is what a paid member's FF dates are set to.
            s.Api.Seed("services/SMSRentalAgreement/rentalagreements", new JObject
            {
                ["SMSRentalAgreement:RentalAgreementId"] = agreement, ["OrderHeader:OrderHeaderFK_BusinessRelationId"] = id,
                ["DateTimeRange:ExpectedRentalPeriodsFromDate"] = new DateTime(2027, 1, 1), ["DateTimeRange:ExpectedRentalPeriodsToDate"] = new DateTime(2027, 12, 31)
            });
        }

        [Fact]
        public void StatusFileReportsPaidAndWrittenOffInvoicesAndPaidMembersGetTheirDates()
        {
            // Paid: the invoice (K voucher, with its journal) and its payment, closed the same day.
            SeedMember("556200-0001", "RA-7001");
            SeedTransaction("556200-0001", "K70001", 2500m, SeedJournal("RA-7001", "VO-7001", "M-7001"), "70001");
            SeedTransaction("556200-0001", "I50001", -2500m, Guid.Empty, "70001");
            // Cancelled: an invoice and its credit note (a K-voucher pair summing to zero).
            SeedMember("556200-0002", "RA-7002");
            SeedTransaction("556200-0002", "K70002", 1200m, SeedJournal("RA-7002", "VO-7002", "M-7002"), "70002");
            SeedTransaction("556200-0002", "K70003", -1200m, SeedJournal("RA-7002", "VO-7002", "M-7002"), "70003");
            // An "A" voucher is left out (its journal does not even exist).
            SeedTransaction("556200-0003", "A90001", 300m, Guid.NewGuid(), "70004");
            // The counter is read first: the file's name ends with it, and the export raises it by
            // one.
            long counter = s.Settings.Counter;
            // The start time lets the hour check accept a run that crosses into the next hour.
            var started = DateTime.Now;

            new ApplicationController().ExportInvoiceStatus(new DateTime(2026, 11, 30));

            // In the name, "Fakturastatus_" (14 characters), the date (8) and "_" put the hour at
            // offset 23.
            var file = Directory.GetFiles(Path.Combine(s.FtpRoot, "FaktStatus"), "Fakturastatus_*_" + counter + ".csv").Single();
            // The name's hour is on the 24-hour clock ("Fakturastatus_yyyyMMdd_HHmmss_n.csv").
            Assert.Contains(Path.GetFileName(file).Substring(23, 2), new[] { started, DateTime.Now }.Select(t => t.ToString("HH")));
            Assert.Equal(counter + 1, s.Settings.Counter);
            var lines = File.ReadAllLines(file).Select(l => l.Split('|')).ToList();
            // Only the paid invoice 70001 and the credit note 70003 give rows; the payment, the
            // cancelled invoice 70002 and the A voucher do not.
            Assert.Equal(2, lines.Count);
            // Every row has 107 fields, filled or empty.
            Assert.All(lines, f => Assert.Equal(107, f.Length));
            var paid = lines.Single(f => f[52] == "70001");
            // Amounts use a comma and two decimals, and dates use yyyy-MM-dd. Field 64 holds "B"
            // for the paid invoice and "A" for the cancelled one.
            Assert.Equal(new[] { "M-7001", "890510", "2026-11-20", "VO-7001", "B", "2026-11-30", "2500,00", "2026-11-21" }, new[] { 3, 37, 53, 63, 64, 65, 66, 70 }.Select(i => paid[i]));
            var cancelled = lines.Single(f => f[52] == "70003");
            Assert.Equal(new[] { "M-7002", "A", "1200,00" }, new[] { 3, 64, 66 }.Select(i => cancelled[i]));

            var customer = s.Api.Records("services/Customer/customers").Single(c => (string)c["Customer:CustomerID"] == "556200-0001");
            // FF_FromDate and FF_ToDate come from the agreement, FF_InvoiceDate from the journal's
            // posting date, and FF_PaymentDate from the closed date.
            Assert.Equal(new[] { new DateTime(2027, 1, 1), new DateTime(2027, 12, 31), new DateTime(2026, 11, 21), new DateTime(2026, 11, 30) },
                new[] { "FF_FromDate", "FF_ToDate", "FF_InvoiceDate", "FF_PaymentDate" }.Select(f => (DateTime)customer["Customer:" + f]));
            Assert.Equal("Betald: 2026-11-30", (string)s.Api.Records("services/BusinessRelation/businessrelations").Single(b => (string)b["BusinessRelation:BusinessRelationID"] == "556200-0001")["BusinessRelation:DefaultReferanceID"]);
            // The cancelled invoice's member gets no payment date.
            Assert.Null(s.Api.Records("services/Customer/customers").Single(c => (string)c["Customer:CustomerID"] == "556200-0002")["Customer:FF_PaymentDate"]);
        }

        /// <summary>The API's journals, except that one id gives none.</summary>
        class JournalsWithout : ISalesOrderJournalProvider
        {
            /// <summary>
            /// The id is kept as the Guid's text, since the service asks for journals by string id.
            /// </summary>
            readonly string missing;
            public JournalsWithout(Guid missing) => this.missing = missing.ToString();
            /// <summary>
            /// All other ids are passed on to the registered provider.
            /// </summary>
            public Task<SalesOrderJournal> GetAsync(string id) =>
                id == missing ? Task.FromResult<SalesOrderJournal>(null) : ServiceLocator.GetService<ISalesOrderJournalProvider>().GetAsync(id);
        }

        [Fact]
        public void IncompleteTransactionsDoNotStopTheReportAndAPaidMemberKeepsItsStartDate()
        {
            // Every transaction here closes on this day.
            var day = new DateTime(2026, 10, 31);
            // This member already has a start date, which must survive the update.
            SeedMember("556200-0011", "RA-7011", new DateTime(2015, 5, 1));
            SeedTransaction("556200-0011", "K70011", 900m, SeedJournal("RA-7011", "VO-7011", "M-7011"), "70011", day);
            // A payment without a voucher ahead of its K-voucher invoice: the invoice is reported.
            SeedTransaction("556200-0012", null, -500m, Guid.Empty, "70012", day);
            SeedTransaction("556200-0012", "K70012", 500m, SeedJournal("RA-7012", "VO-7012", "M-7012"), "70012", day);
            // Two transactions with journals, one without a voucher, neither posted on the day: skipped.
            SeedTransaction("556200-0013", null, -300m, SeedJournal("RA-7013", "VO-7013", "M-7013"), "70013", day);
            SeedTransaction("556200-0013", "K70013", 300m, SeedJournal("RA-7013", "VO-7013", "M-7013"), "70013", day);
            // A journal the API gives no answer for: skipped.
            var missing = Guid.NewGuid();
            // This journal exists nowhere, and JournalsWithout also returns null for it.
            SeedTransaction("556200-0014", "K70014", 400m, missing, "70014", day);
            // No customer and no customer number on the journal: reported without one.
            SeedTransaction("556200-0015", "K70015", 600m, SeedJournal("RA-7015", "VO-7015", null), "70015", day);

            // Only the journal provider is replaced; the other providers come from ServiceLocator.
            var service = new ExportInvoiceStatusService(new JournalsWithout(missing), ServiceLocator.GetService<ICustomerTransactionProvider>(),
                ServiceLocator.GetService<ISMSRentalAgreementProvider>(), ServiceLocator.GetService<ICustomerProvider>(), ServiceLocator.GetService<IBusinessRelationProvider>());
            // The rows are computed for the day without writing any file.
            var rows = service.GetInvoiceStatus(service.GetExportInvoiceStatusModel(day));

            // The first test's records stay in the shared API, so only invoice numbers starting
            // with "7001" are compared. Invoice 70015 is reported with an empty customer number,
            // while 70013 and 70014 are missing.
            Assert.Equal(new[] { "70011:M-7011", "70012:M-7012", "70015:" }, rows.Where(r => r.InvoiceNo.StartsWith("7001")).Select(r => r.InvoiceNo + ":" + r.CustNo).OrderBy(r => r));
            var member = s.Api.Records("services/Customer/customers").Single(c => (string)c["Customer:CustomerID"] == "556200-0011");
            // FF_FromDate keeps 2015-05-01 instead of the agreement's start, while FF_ToDate takes
            // the agreement's end.
            Assert.Equal(new[] { new DateTime(2015, 5, 1), new DateTime(2027, 12, 31) }, new[] { "FF_FromDate", "FF_ToDate" }.Select(f => (DateTime)member["Customer:" + f]));
        }
    }
}
