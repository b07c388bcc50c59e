/*
 * Checks the overdue-invoice job end to end: only invoices that meet every selection rule get a
 * direct order, and one refused order does not stop the rest. CreateDatabase rebuilds the SQLite
 * file from the schema script and adds one order row and one customer transaction per invoice.
 * CancelInvoices empties VismaBusinessHost, can make table 127 refuse once, then runs the job with
 * a fixed cutoff while collecting log lines through LogController events. Each test then reads the
 * orders from VismaBusinessHost.Table(127) and the collected lines.
 */
using DraneRen.Controllers;
using DraneRen.DataTypes;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Visma.BusinessServices.Client;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>
    /// /cancelinvoices: ApplicationController.CancelInvoices selects overdue invoices through VBSEntities from the
    /// stand-in database (vbs.db beside the tests, made from stubs/vbs-schema.sql) and creates a direct order
    /// (table 127) for each on the Visma Business stand-in. Reminders needed: CancelInvoiceReminderCount = 2.
    /// </summary>
    public class CancelInvoicesTests
    {
        /// <summary>
        /// The reminder dates below are set against this cutoff: 20260601 and 20260615 fall within
        /// a year of it, while 20250630 is exactly one year earlier.
        /// </summary>
        static readonly DateTime Cutoff = new DateTime(2026, 6, 30);

        /// <summary>Invoice (voucher type 100) VoNo of customer CustNo on order VoNo + 5000 with order group Gr.</summary>
        static void CreateDatabase(params (int VoNo, int CustNo, int Gr, int RemPrDt, decimal RCurAm, int Rems)[] invoices)
        {
            // The file is deleted before it is rebuilt, so no rows from an earlier test remain;
            // File.Delete does not throw when the file is absent.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vbs.db");
            File.Delete(file);
            using (var connection = new SQLiteConnection("data source=" + file))
            {
                connection.Open();
                // The whole schema script is sent as one command, which runs every statement in
                // it.
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vbs-schema.sql")), connection).ExecuteNonQuery();
                foreach (var i in invoices)
                {
                    // Both inserts share the parameters. The order number is VoNo + 5000, so
                    // invoice 1001 points through OrdNo to order 6001, and that order row carries
                    // the invoice's order group. EntNo and VoNo both hold the invoice number.
                    var insert = new SQLiteCommand("INSERT INTO Ord (OrdNo, CustNo, Gr) VALUES (@ord, @cust, @gr);" +
                        "INSERT INTO CustTr (JNo, EntNo, CustNo, VoNo, VoTp, RCurAm, Rems, RemPrDt, OrdNo) VALUES (1, @vo, @cust, @vo, 100, @rest, @rems, @remdt, @ord)", connection);
                    insert.Parameters.AddWithValue("@ord", i.VoNo + 5000);
                    insert.Parameters.AddWithValue("@cust", i.CustNo);
                    insert.Parameters.AddWithValue("@gr", i.Gr);
                    insert.Parameters.AddWithValue("@vo", i.VoNo);
                    insert.Parameters.AddWithValue("@rest", i.RCurAm);
                    insert.Parameters.AddWithValue("@rems", i.Rems);
                    // RemPrDt is stored as a yyyymmdd integer, not as a date.
                    insert.Parameters.AddWithValue("@remdt", i.RemPrDt);
                    insert.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Runs the job and returns the messages and errors it logged; refuseFirstOrder makes the host refuse the first order.</summary>
        static (List<string> Messages, List<string> Errors) CancelInvoices(bool refuseFirstOrder = false)
        {
            // Clear drops the orders and refusals left by an earlier test, so Assert.Single sees
            // only this run's orders.
            VismaBusinessHost.Clear();
            // While table 127 is refused, every operation on it fails with this message, and the
            // host rolls back that whole request.
            if (refuseFirstOrder)
                VismaBusinessHost.RefusedTables[127] = "Kunden är spärrad";
            // An earlier test may already have set Settings. Those are kept, and a default
            // StdAppSettings is used only when none is set.
            Globals.Instance.Settings = Globals.Instance.Settings ?? new StdAppSettings();
            var messages = new List<string>();
            var errors = new List<string>();
            LogController.OnNewMessageHandler logMessage = m => messages.Add(m);
            // The refusal is lifted on the first logged error, so exactly one order fails and
            // every later one succeeds.
            LogController.OnItemErrorHandler logError = m => { errors.Add(m); VismaBusinessHost.RefusedTables.Remove(127); };
            // LogController.Instance is shared, so both handlers are removed in the finally block;
            // otherwise they would keep adding to these lists during later tests.
            LogController.Instance.OnNewMessage += logMessage;
            LogController.Instance.OnItemError += logError;
            try
            {
                new ApplicationController().CancelInvoices(Cutoff);
            }
            finally
            {
                LogController.Instance.OnNewMessage -= logMessage;
                LogController.Instance.OnItemError -= logError;
            }
            return (messages, errors);
        }

        [Fact]
        public void OnlyTheOverdueUnpaidInvoiceWithEnoughRemindersGetsADirectOrder()
        {
            // Only 1001 meets every rule: at least two reminders, reminded within a year of the
            // cutoff, order group 0 and an unpaid remainder.
            CreateDatabase(
                (1001, 501, 0, 20260601, 500m, 2),
                (1002, 502, 0, 20260601, 500m, 1),   // too few reminders
                (1003, 503, 0, 20250630, 500m, 3),   // reminded a year or more before the cutoff
                (1004, 504, 1, 20260601, 500m, 3),   // order group 1
                (1005, 505, 0, 20260601, 0m, 3));    // fully paid

            var log = CancelInvoices();

            // Column 2874 must hold the customer number as a long and column 2939 the invoice
            // number as text. The logged message carries column 2868's value.
            var order = Assert.Single(VismaBusinessHost.Table(127));
            Assert.Equal(501L, order[2874]);
            Assert.Equal("1001", order[2939]);
            Assert.Contains($"Ny direkt order {order[2868]}", log.Messages);
            Assert.Empty(log.Errors);
        }

        [Fact]
        public void AFailingOrderIsLoggedAndTheOtherInvoicesStillGetTheirs()
        {
            // Both invoices qualify: 2001 has two reminders and 2002 has four, reminded 20260615.
            CreateDatabase((2001, 601, 0, 20260601, 100m, 2), (2002, 602, 0, 20260615, 100m, 4));

            var log = CancelInvoices(refuseFirstOrder: true);

            // The last word of the single error line is the number of the invoice whose order was
            // refused.
            string failed = Assert.Single(log.Errors).Split(' ').Last();
            var order = Assert.Single(VismaBusinessHost.Table(127));
            // The test does not depend on which invoice is handled first. The refused one and the
            // ordered one are sorted, so each of the two numbers must appear exactly once.
            Assert.Equal(new[] { "2001", "2002" }, new[] { failed, (string)order[2939] }.OrderBy(n => n));
            Assert.Equal($"Misslyckades med makulering av faktura: {failed}", log.Errors[0]);
            Assert.Contains($"Ny direkt order {order[2868]}", log.Messages);
        }
    }
}
