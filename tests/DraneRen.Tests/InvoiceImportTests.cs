/*
 * Checks the import of invoice files into rental agreements in validate-only and full mode, and
 * the PeriodCalculator rules the import relies on. The tests share StandIns through the "standins"
 * collection. The constructor calls Use and adds the products and the MEDL-AR service object if
 * they are missing. SeedCustomer adds a customer with its business relation and addresses, and
 * PutInvoiceFile writes an ISO-8859-1 XML file into the Fakturafil folder under the FTP root.
 * ImportInvoices returns one result per invoice, and Agreement looks up what was created by its
 * external order number. The PeriodCalculator tests call it directly with a small in-memory
 * catalogue.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Models;
using DraneRen.Controllers;
using DraneRen.DataTypes;
using DraneRen.Features.Member.MembershipCalculator;
using DraneRen.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>"Skapa orderunderlag": invoice files fetched from FTP become rental agreements in the API.</summary>
    [Collection("standins")]
    public class InvoiceImportTests
    {
        /// <summary>
        /// Lines and sales lines of an agreement are read under this path followed by "/{agreement
        /// id}/lines" and "/saleslines".
        /// </summary>
        const string Agreements = "services/SMSRentalAgreement/rentalagreements";
        readonly StandIns s;

        public InvoiceImportTests(StandIns standIns)
        {
            s = standIns;
            s.Use();
            // xUnit makes a new instance for each test while the collection's API records persist,
            // so the three records are seeded together only when MEDL-AR is not yet there.
            if (!s.Api.Records("services/Product/products").Any(p => (string)p["Product:ProductId"] == "MEDL-AR"))
            {
                s.Api.Seed("services/Product/products", new JObject { ["Product:ProductId"] = "MEDL-AR", ["Product:FK_CommodityCodeId"] = "1", ["ProductSetup:SalesSetupFK_UnitId"] = "ST" });
                s.Api.Seed("services/Product/products", new JObject { ["Product:ProductId"] = "KURS", ["Product:FK_CommodityCodeId"] = "5", ["ProductSetup:SalesSetupFK_UnitId"] = "TIM" });
                s.Api.Seed("services/SMSServiceObject/serviceobjects", new JObject { ["SMSServiceObject:ServiceObjectID"] = "MEDL-AR" });
            }
        }

        /// <summary>A customer with its business relation and default invoice (40) and delivery (0) addresses.</summary>
        void SeedCustomer(string id, string memberNo, string group, DateTime? toDate = null)
        {
            // The member number is stored as CompanyShortName, and the files' Medlemsnummer values
            // use the same strings. FF_ToDate defaults to a month ahead, which keeps a renewal
            // inside the three-month limit tested below.
            s.Api.Seed("services/Customer/customers", new JObject
            {
                ["Customer:CustomerID"] = id, ["Customer:FK_BusinessRelationId"] = id, ["Company:CompanyShortName"] = memberNo,
                ["Customer:FK_CustomerGroupId"] = group, ["Customer:FF_ToDate"] = toDate ?? DateTime.Today.AddMonths(1), ["Company:CompanyName"] = "Kund " + memberNo
            });
            s.Api.Seed("services/BusinessRelation/businessrelations", new JObject { ["BusinessRelation:BusinessRelationID"] = id });
            // Each address gets a fresh id and a street ending in its type, "Storgatan 40" or
            // "Storgatan 0", so an agreement's street shows which address was used.
            foreach (var type in new[] { 40, 0 })
                s.Api.Seed($"services/BusinessRelation/businessrelations/{id}/addresses", new JObject
                {
                    ["BusinessRelationAddress:ID"] = Guid.NewGuid(), ["BusinessRelationAddress:AddressType"] = type, ["BusinessRelationAddress:IsDefault"] = true,
                    ["Address:AddressStreet"] = "Storgatan " + type, ["vZipCodeData:AddressZipCodeDataCityname"] = "Ort", ["vZipCodeData:AddressZipCodeDataFK_CountryID"] = "SE"
                });
        }

        /// <summary>Puts an invoice file in the job's FTP folder: per invoice a membership (MEDL-AR + a text row + KURS) or a course (KURS) order.</summary>
        void PutInvoiceFile(params (string memberNo, string orderNo, bool membership)[] invoices)
        {
            // apris is given in hundredths: 250000 becomes a price of 2500 and 75050 becomes
            // 750.5, as asserted below.
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><Fakturor>");
            foreach (var (memberNo, orderNo, membership) in invoices)
                xml.Append($"<faktura><huvud><Medlemsnummer>{memberNo}</Medlemsnummer><vendator_ordernr>{orderNo}</vendator_ordernr><orderdatum>20261201</orderdatum>")
                   .Append("<epostfaktura>faktura@kund.se</epostfaktura></huvud><rader>")
                   .Append(membership ? "<rad typ=\"text\" radnr=\"1\"><text>Medlemskap</text></rad><rad typ=\"art\" radnr=\"2\"><artnr>MEDL-AR</artnr><antal>1</antal><apris>250000</apris><text>Årsavgift</text></rad><rad typ=\"art\" radnr=\"3\"><artnr>KURS</artnr><antal>1</antal><apris>10000</apris><text>Kurs</text></rad>"
                                      : "<rad typ=\"art\" radnr=\"1\"><artnr>KURS</artnr><antal>2</antal><apris>75050</apris><text>Kurs</text></rad>")
                   .Append("</rader></faktura>");
            // CreateDirectory does nothing if the folder already exists.
            var dir = Directory.CreateDirectory(Path.Combine(s.FtpRoot, "Fakturafil")).FullName;
            // The file is named after the first invoice's order number, so a file moved away can
            // be found under that name. It is encoded as the XML declaration says, since the texts
            // include "Årsavgift".
            File.WriteAllText(Path.Combine(dir, invoices[0].orderNo + ".xml"), xml.Append("</Fakturor>").ToString(), Encoding.GetEncoding("ISO-8859-1"));
        }

        /// <summary>
        /// SingleOrDefault gives null when nothing was created and throws if two agreements share
        /// the order number.
        /// </summary>
        JObject Agreement(string orderNo) =>
            s.Api.Records(Agreements).OfType<JObject>().SingleOrDefault(a => (string)a["OrderHeader:OrderHeaderExternalOrder"] == orderNo);

        [Fact]
        public void ValidationOnlyReportsTheInvoicesAndCreatesNothing()
        {
            SeedCustomer("556100-0001", "M-6001", "1");
            SeedCustomer("556100-0002", "M-6002", "2");
            PutInvoiceFile(("M-6001", "VO-6001", true), ("M-6002", "VO-6002", false));

            // Passing false only validates; no agreement may be written.
            var results = new ApplicationController().ImportInvoices(new ImportInvoiceJob(), false);

            Assert.Equal(2, results.Length);
            Assert.All(results, r => Assert.Equal(SyncResults.PassValidationButNotCommited, r.Result));
            Assert.Null(Agreement("VO-6001"));
            Assert.Null(Agreement("VO-6002"));
        }

        [Fact]
        public void FullImportCreatesBothAgreementsWithTheirLines()
        {
            SeedCustomer("556100-0003", "M-6003", "1");
            SeedCustomer("556100-0004", "M-6004", "2");
            PutInvoiceFile(("M-6003", "VO-6003", true), ("M-6004", "VO-6004", false));

            var results = new ApplicationController().ImportInvoices(new ImportInvoiceJob(), true);

            Assert.Equal(2, results.Length);
            Assert.All(results, r => Assert.Equal(SyncResults.Add, r.Result));
            // The results come back in the file's order.
            Assert.Equal(new[] { "VO-6003", "VO-6004" }, results.Select(r => r.VbsInvoice.VendatorOrdernr));
            // Renewing member: the period continues the day after FF_ToDate, yearly invoicing.
            var member = Agreement("VO-6003");
            Assert.Equal("556100-0003", (string)member["OrderHeader:OrderHeaderFK_BusinessRelationId"]);
            Assert.Equal(new[] { "År", "Medlem" }, new[] { (string)member["SMSRentalAgreement:FK_RentalInvoiceGroup"], (string)member["SMSRentalAgreement:FK_RentalGroupId"] });
            // FF_ToDate is today plus one month, so the new period starts the following day.
            Assert.Equal(DateTime.Today.AddMonths(1).AddDays(1), ((DateTime)member["DateTimeRange:ExpectedRentalPeriodsFromDate"]).Date);
            Assert.Equal("Storgatan 0", (string)member["Address:OrderHeaderDeliveryAddressStreet"]);
            var lines = s.Api.Records($"{Agreements}/{member["SMSRentalAgreement:RentalAgreementId"]}/lines").Cast<JObject>().ToList();
            var line = lines.Single(l => (string)l["OrderLine:OrderLineFK_ProductId"] == "MEDL-AR");
            // Only the membership article needs a service object; the course line on the same invoice has none.
            Assert.Null(lines.Single(l => (string)l["OrderLine:OrderLineFK_ProductId"] == "KURS")["SMSRentalAgreementLine:FK_ServiceObjectID"]);
            // The unit "ST" comes from the product's sales setup, and the service object id
            // matches the article.
            Assert.Equal(new[] { "MEDL-AR", "MEDL-AR", "ST" }, new[] { "OrderLine:OrderLineFK_ProductId", "SMSRentalAgreementLine:FK_ServiceObjectID", "OrderLine:OrderLineFK_UnitId" }.Select(f => (string)line[f]));
            // 250000 hundredths gives 2500.
            Assert.Equal(2500m, (decimal)line["SMSRentalTerms:RentalTermsPrice"]);
            Assert.Equal(60, (int)line["SMSRentalTerms:RentalTermsInvoiceIntervalType"]);
            // The file's text row becomes the agreement's only sales line.
            Assert.Equal("Medlemskap", (string)s.Api.Records($"{Agreements}/{member["SMSRentalAgreement:RentalAgreementId"]}/saleslines").Single()["OrderLine:OrderLineLineText"]);
            // An invoice without a membership article is a contribution ("Bidrag") with an ordinary line.
            var course = Agreement("VO-6004");
            Assert.Equal(new[] { "Dag", "Bidrag", "B" }, new[] { "SMSRentalAgreement:FK_RentalInvoiceGroup", "SMSRentalAgreement:FK_RentalGroupId", "SMSRentalAgreement:FK_RentalAgreementTypeId" }.Select(f => (string)course[f]));
            var courseLine = (JObject)s.Api.Records($"{Agreements}/{course["SMSRentalAgreement:RentalAgreementId"]}/lines").Single();
            // Two units at 75050 hundredths give quantity 2 and price 750.5, with interval type 0
            // rather than the membership line's 60.
            Assert.Equal(new object[] { "KURS", 2m, 750.5m, 0 }, new object[] { (string)courseLine["OrderLine:OrderLineFK_ProductId"], (decimal)courseLine["OrderLine:OrderLineQuantity"], (decimal)courseLine["SMSRentalTerms:RentalTermsPrice"], (int)courseLine["SMSRentalTerms:RentalTermsInvoiceIntervalType"] });
            Assert.Null(courseLine["SMSRentalAgreementLine:FK_ServiceObjectID"]);
        }

        [Fact]
        public void UnknownCustomerFailsTheFileBeforeAnythingIsWritten()
        {
            SeedCustomer("556100-0005", "M-6005", "1");
            PutInvoiceFile(("M-6005", "VO-6005", true), ("M-6999", "VO-6006", false));

            var results = new ApplicationController().ImportInvoices(new ImportInvoiceJob(), true);

            // One unknown member number yields a single failing result for the whole file, so the
            // valid VO-6005 is not created either.
            var failure = Assert.Single(results);
            Assert.Equal(SyncResults.ValidationFailure, failure.Result);
            Assert.Equal("Kundnr saknas: M-6999", failure.ValidationErrors.Single().Message);
            Assert.Null(Agreement("VO-6005"));
            // The failed file is moved, under its own name, to default/Fakturafil/import/felaktiga
            // in the data folder.
            Assert.True(File.Exists(Path.Combine(s.DataDir, "default", "Fakturafil", "import", "felaktiga", "VO-6005.xml")));
        }

        [Fact]
        public void MembershipWithMoreThanThreeMonthsLeftFailsTheFileInBothModes()
        {
            // A year of membership left is more than the three months allowed for a renewal.
            SeedCustomer("556100-0007", "M-6007", "1", DateTime.Today.AddYears(1));
            SeedCustomer("556100-0008", "M-6008", "2");
            // The file is written again on each pass because the failed run moves it out of the
            // FTP folder.
            foreach (var full in new[] { false, true })
            {
                PutInvoiceFile(("M-6007", "VO-6007", true), ("M-6008", "VO-6008", false));

                var results = new ApplicationController().ImportInvoices(new ImportInvoiceJob(), full);

                Assert.Contains(results, r => r.Result == SyncResults.ValidationFailure);
                // The valid course invoice in the same file is not created in either mode.
                Assert.Null(Agreement("VO-6008"));
            }
        }

        [Fact]
        public void OrderImporterRunsTheJobItIsMadeWith()
        {
            var dir = Directory.CreateDirectory(Path.Combine(s.FtpRoot, "Orderfil")).FullName;
            File.WriteAllText(Path.Combine(dir, "order.xml"), "<order/>");

            // The controller reads the job's own folder, named after JobName, and moves the
            // processed file to default/Orderfil/import/behandlade.
            new ImportOrderController(new ImportSupplierInvoice { JobName = "Orderfil" }).RunImportJob();

            Assert.True(File.Exists(Path.Combine(s.DataDir, "default", "Orderfil", "import", "behandlade", "order.xml")));
        }

        /// <summary>
        /// Only MEDL-AR has commodity code 1, so it is the sole membership article here.
        /// </summary>
        static readonly List<Product> Catalogue = new List<Product>
        {
            new Product { ProductId = "MEDL-AR", CommodityCodeId = "1" },
            new Product { ProductId = "KURS", CommodityCodeId = "5" }
        };

        [Fact]
        public void MembershipArticleIsOneWithCommodityCodeOne()
        {
            // One membership article in the list is enough, and an unknown id does not count as
            // one.
            Assert.True(PeriodCalculator.HasMembershipArticle(Catalogue, new List<string> { "KURS", "MEDL-AR" }));
            Assert.False(PeriodCalculator.HasMembershipArticle(Catalogue, new List<string> { "KURS", "OKAND" }));
            Assert.True(PeriodCalculator.IsMembershipArticle(Catalogue, "MEDL-AR"));
            Assert.False(PeriodCalculator.IsMembershipArticle(Catalogue, "OKAND"));
        }

        [Fact]
        public void RenewalContinuesTheDayAfterThePreviousPeriod()
        {
            // Renewal in group 1: FF_ToDate 2026-03-31 gives a start of 2026-04-01 and an end a
            // year later, 2027-03-31, while MemberFrom stays 2021-04-01.
            var p = PeriodCalculator.CalculateMembership(new Customer { CustomerGroupID = "1", FF_FromDate = new DateTime(2021, 4, 1), FF_ToDate = new DateTime(2026, 3, 31) }, Catalogue);
            Assert.Equal(new DateTime?[] { new DateTime(2021, 4, 1), new DateTime(2026, 4, 1), new DateTime(2027, 3, 31) }, new[] { p.MemberFrom, p.StartDate, p.EndDate });

            // Dates before 2020 become 1753-01-01.
            p = PeriodCalculator.CalculateMembership(new Customer { CustomerGroupID = "1", FF_FromDate = new DateTime(2015, 1, 1), FF_ToDate = new DateTime(2019, 1, 15) }, Catalogue);
            // EndDate is still one year after the old end, 2019-01-15 becoming 2020-01-15.
            Assert.Equal(new DateTime?[] { new DateTime(1753, 1, 1), new DateTime(1753, 1, 1), new DateTime(2020, 1, 15) }, new[] { p.MemberFrom, p.StartDate, p.EndDate });
        }

        /// <summary>
        /// Groups 2, 3 and 8 ignore FF_ToDate and start today, running 364, 183 and 365 days.
        /// </summary>
        [Theory]
        [InlineData("2", 364)]
        [InlineData("3", 183)]
        [InlineData("8", 365)]
        public void NewPeriodsStartToday(string group, int days)
        {
            var p = PeriodCalculator.CalculateMembership(new Customer { CustomerGroupID = group, FF_ToDate = new DateTime(2030, 1, 1) }, Catalogue);
            Assert.Equal(DateTime.Today, p.StartDate.Value.Date);
            Assert.Equal(DateTime.Today.AddDays(days), p.EndDate.Value.Date);
        }

        [Fact]
        public void PeriodNeedsAKnownGroupAndAMembershipArticle()
        {
            // An unknown group or a catalogue without a membership article gives
            // ArgumentException, and a null customer gives ArgumentNullException.
            Assert.Throws<ArgumentException>(() => PeriodCalculator.CalculateMembership(new Customer { CustomerGroupID = "5" }, Catalogue));
            Assert.Throws<ArgumentException>(() => PeriodCalculator.CalculateMembership(new Customer { CustomerGroupID = "1" }, Catalogue.Skip(1).ToList()));
            Assert.Throws<ArgumentNullException>(() => PeriodCalculator.CalculateMembership(null, Catalogue));
        }
    }
}
