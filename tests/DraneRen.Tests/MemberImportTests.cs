using DraneRen.Controllers;
using DraneRen.DataTypes;
using DraneRen.Features.Member.Validator;
using DraneRen.Models;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>
    /// The member import ("Läs in medlemmar" and /importmembers) through ApplicationController.ImportMembers,
    /// with the members file fetched from FTP and the customers kept in the REST API stand-in.
    /// </summary>
    [Collection("standins")]
    public class MemberImportTests
    {
        /// <summary>
        /// Resource paths in the API. A relation's child collections are read under
        /// Br/{id}/{child}.
        /// </summary>
        const string Br = "services/BusinessRelation/businessrelations", Customers = "services/Customer/customers", Contacts = "services/ContactPerson/contactPersons";
        readonly StandIns s;

        public MemberImportTests(StandIns standIns)
        {
            s = standIns;
            s.Use();
        }

        /// <summary>
        /// Builds one &lt;medlem&gt; element with a postal address, phones, e-mail, invoice e-mail
        /// and a reference person. With invoiceAddress false the Fakturaadress element is left out,
        /// and an empty invoiceEmail gives an empty epostfaktura.
        /// </summary>
        static string Member(string no, string orgno, string name, string invoiceEmail = "faktura@example.se", bool invoiceAddress = true) =>
            $@"<medlem><Medlemsnummer>{no}</Medlemsnummer><Organisationsnr>{orgno}</Organisationsnr>
<Postadress><Foretagsnamn>{name}</Foretagsnamn><Postadress>Storgatan 1</Postadress><Postnr>11122</Postnr><Ort>Stockholm</Ort></Postadress>
" + (invoiceAddress ? $@"<Fakturaadress><Foretagsnamn>{name}</Foretagsnamn><Postadress>Box 5</Postadress><Postnr>11180</Postnr><Ort>Stockholm</Ort></Fakturaadress>" : "") + $@"
<Telefon>08-123 45 67</Telefon><Mobiltelefon>070-123 45 67</Mobiltelefon><E-post>info@example.se</E-post><epostfaktura>{invoiceEmail}</epostfaktura>
<referensperson>Per Olsson</referensperson><Status>1</Status></medlem>";

        /// <summary>Puts a members file in the job's FTP folder and runs the import as the program does.</summary>
        SyncCustomerResult[] Import(bool full, params string[] members)
        {
            // CreateDirectory does nothing if the folder already exists, and the GUID keeps each
            // test's file name unique.
            var folder = Directory.CreateDirectory(Path.Combine(s.FtpRoot, "Medlemsfil")).FullName;
            // The file is written in ISO-8859-1 to match its XML declaration, so names with
            // letters such as ö are read back unchanged.
            File.WriteAllText(Path.Combine(folder, "medlemmar" + Guid.NewGuid().ToString("N") + ".xml"),
                "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><medlemmar>" + string.Concat(members) + "</medlemmar>", Encoding.GetEncoding("ISO-8859-1"));
            // The failed-member file is dated 16:00, so its name shows the hour of the clock it uses.
            return new ApplicationController().ImportMembers(new ImportMembersJob { Date = DateTime.Now }, new ExportMemberFaultsJob { Date = DateTime.Today.AddHours(16) }, full);
        }

        void SeedCustomer(string orgno, string name)
        {
            // The relation id is the dashed number and the customer id is "K" plus it, so the
            // helpers below look customers up by FK_BusinessRelationId.
            s.Api.Seed(Br, new JObject { ["BusinessRelation:BusinessRelationID"] = orgno, ["BusinessRelation:Name"] = name });
            s.Api.Seed(Customers, new JObject { ["Customer:CustomerID"] = "K" + orgno, ["Customer:FK_BusinessRelationId"] = orgno, ["Company:CompanyName"] = name });
        }

        /// <summary>
        /// Single fails the test unless exactly one customer points at the relation.
        /// </summary>
        JObject Customer(string orgno) => s.Api.Records(Customers).Cast<JObject>().Single(c => (string)c["Customer:FK_BusinessRelationId"] == orgno);

        int Count(string orgno, string child) => s.Api.Records($"{Br}/{orgno}/{child}").Count;

        [Fact]
        public void ValidationOnlyMarksValidMembersAndCreatesNothing()
        {
            SeedCustomer("556123-4567", "Befintlig AB");
            // Counts are taken before the import so the asserts can show the validation run added
            // no relation or customer.
            int relations = s.Api.Records(Br).Count, customers = s.Api.Records(Customers).Count;

            // 2002 gives the seeded 556123-4567 without its dash. 2003 differs from 2001 only in
            // its last digit, which breaks the checksum.
            var results = Import(false, Member("2001", "5560160680", "Ny AB"), Member("2002", "5561234567", "Befintlig AB"), Member("2003", "5560160681", "Fel AB"));

            // One message comes back per member, in file order.
            Assert.Equal(new[] { "Validerad", "Validerad", "Valideringsfel" }, results.Select(r => r.Message));
            Assert.Equal(relations, s.Api.Records(Br).Count);
            Assert.Equal(customers, s.Api.Records(Customers).Count);
        }

        [Fact]
        public void FullImportCreatesNewUpdatesExistingAndSendsFailedMembersByFtp()
        {
            SeedCustomer("556677-8899", "Gammalt namn AB");
            // Removing FelMedlem first means the Single below finds only the file this import
            // sends.
            var felMedlem = Path.Combine(s.FtpRoot, "FelMedlem");
            if (Directory.Exists(felMedlem)) Directory.Delete(felMedlem, true);

            // 1002 matches the seeded customer, 1003 fails the checksum, and 1004 has no invoice
            // address.
            var results = Import(true, Member("1001", "556016-0680", "Nya Företaget AB"), Member("1002", "5566778899", "Nytt namn AB"), Member("1003", "5560160681", "Felaktiga AB"),
                Member("1004", "5569876542", "Bara Postadress AB", invoiceAddress: false));

            Assert.Equal(new[] { SyncResults.Add, SyncResults.Edit, SyncResults.ValidationFailure, SyncResults.Add }, results.Select(r => r.Result).ToArray());
            // The new relation is stored under the dashed number, even though 556016-0680 was
            // given with its dash.
            var relation = s.Api.Records(Br).Cast<JObject>().Single(r => (string)r["BusinessRelation:BusinessRelationID"] == "556016-0680");
            Assert.Equal("Nya Företaget AB", (string)relation["BusinessRelation:Name"]);
            // The member number ends up as the company short name.
            Assert.Equal("1001", (string)Customer("556016-0680")["Company:CompanyShortName"]);
            var addresses = s.Api.Records($"{Br}/556016-0680/addresses");
            // Two addresses are created, with types 0 and 40.
            Assert.Equal(new long[] { 0, 40 }, addresses.Select(a => (long)a["BusinessRelationAddress:AddressType"]).OrderBy(t => t));
            // The reference person becomes exactly one contact person.
            Assert.Single(s.Api.Records(Contacts).Where(c => (string)c["ContactPerson:BusinessRelationId"] == "556016-0680"));
            var forms = s.Api.Records($"{Br}/556016-0680/communicationforms").Select(f => (string)f["CommunicationForm:Value"]);
            // The sequence must be exactly e-mail then phone, so the mobile number is not among
            // the communication forms.
            Assert.Equal(new[] { "info@example.se", "08-123 45 67" }, forms);
            // The invoice e-mail becomes the relation's single document receiver.
            Assert.Equal("faktura@example.se", (string)s.Api.Records($"{Br}/556016-0680/documentreceivers").Single()["BusinessRelationDocumentReceiver:DocumentReceiverValue"]);

            Assert.Equal("Nytt namn AB", (string)Customer("556677-8899")["Company:CompanyName"]);
            // A member with only its postal address gets that address as both delivery and invoice address.
            Assert.Equal(new[] { "Storgatan 1", "Storgatan 1" }, s.Api.Records($"{Br}/556987-6542/addresses").Select(a => (string)a["Address:AddressStreet"]));

            // The pattern needs hour 16 from the ExportMemberFaultsJob date set in Import. Single
            // fails if no file or several files match.
            var sent = Directory.GetFiles(felMedlem, "FelaktigaMedlemmar_* 16*.xml").Single();
            // Elements are matched by local name, so a namespace on them does not matter. Only
            // 1003 is listed.
            var failed = System.Xml.Linq.XDocument.Load(sent).Descendants().Where(e => e.Name.LocalName == "Medlemsnummer").Select(e => e.Value);
            Assert.Equal(new[] { "1003" }, failed.ToArray());
        }

        [Fact]
        public void UploadToAnUnreachableFtpServerLogsWhyTheFileStaysQueued()
        {
            // Uses a clone of the shared put settings, so changing the port to 1 does not carry
            // over into other tests.
            var putter = new BELNOLIO.Helpers.FTP.FtpPutHelper { Settings = (BELNOLIO.Helpers.FTP.FtpPutSettings)s.Settings.FtpPutSettings.Clone() };
            putter.Settings.Port = 1;
            var exporter = new ExportFailedMembersController();
            exporter.SetPutter(putter);
            var messages = new System.Collections.Generic.List<string>();
            // The handler collects messages from the process-wide log. The finally block removes
            // it so later tests do not keep adding to this list.
            LogController.OnNewMessageHandler log = messages.Add;
            LogController.Instance.OnNewMessage += log;
            try
            {
                // SendFiles must log the failure rather than throw, or the test fails here.
                exporter.SendFiles(new[] { Path.GetTempFileName() });
            }
            finally
            {
                LogController.Instance.OnNewMessage -= log;
            }
            // Contains on a list looks for an element equal to this text, not one that merely
            // contains it.
            Assert.Contains("Misslyckades att skicka fil", messages);
        }

        [Fact]
        public void ValidatorReportsEachBrokenRule()
        {
            // This member passes every rule. Each case below changes one thing, so only the listed
            // errors should appear.
            MemberModel Valid() => new MemberModel
            {
                Medlemsnummer = "1", Organisationsnr = "556016-0680", Telefon = "08-1",
                Postadress = new MemberModel.MemberPostadress { Postadress = "Storgatan 1" }
            };
            CustomerErrors[] Errors(Action<MemberModel> change)
            {
                var m = Valid();
                change(m);
                return CustomerValidator.Validate(m).Select(e => e.Error).ToArray();
            }

            Assert.Empty(Errors(m => { }));
            Assert.Equal(new[] { CustomerErrors.InvalidOrgNoCheckSum }, Errors(m => m.Organisationsnr = "556016-0681"));
            // An empty number is reported as a checksum error, not as a separate missing-number
            // error.
            Assert.Equal(new[] { CustomerErrors.InvalidOrgNoCheckSum }, Errors(m => m.Organisationsnr = ""));
            Assert.Equal(new[] { CustomerErrors.InvalidMemberNo }, Errors(m => m.Medlemsnummer = null));
            // Without a postal address, both the delivery and the invoice address are reported, in
            // that order.
            Assert.Equal(new[] { CustomerErrors.InvalidDeliveryAddress, CustomerErrors.InvalidInvoiceAddress }, Errors(m => m.Postadress = null));
            Assert.Equal(new[] { CustomerErrors.InvalidEmailAddress, CustomerErrors.InvalidEpostfakturaAddress }, Errors(m => { m.Epost = "x"; m.Epostfaktura = "y"; }));
            Assert.Equal(new[] { CustomerErrors.InvalidPhoneNo }, Errors(m => m.Telefon = "08-abc"));
            // Each error code maps to a Swedish message text.
            Assert.Equal("Ogiltlig epostadress", new ValidationException(CustomerErrors.InvalidEmailAddress).GetError().Message);
        }

        [Fact]
        public void PaymentFileWithTrailingSeparatorIsReadAndAShortLineKeepsItsValues()
        {
            var file = Path.Combine(s.DataDir, Guid.NewGuid().ToString("N") + ".txt");
            // The header and the first data line end with the separator. The second line stops
            // after the invoice date.
            File.WriteAllLines(file, new[] { "Medlemsnummer|Fakturadatum|Betalningsdag|Status|", "1001|20261101|20261120|1|", "1002|20261102" }, Encoding.GetEncoding("ISO-8859-1"));

            // ParseFile returns base objects, so each is cast to PaymentModel.
            var rows = new FileParser().ParseFile(file).Cast<FileParser.PaymentModel>().ToArray();

            // The trailing separator does not shift the fields, and fields missing from a short
            // line come back null.
            Assert.Equal(new[] { "1001", "20261120", "1002", null }, new[] { rows[0].Medlemsnummer, rows[0].Betalningsdag, rows[1].Medlemsnummer, rows[1].Betalningsdag });
        }

        [Fact]
        public void EmptyInvoiceEmailRemovesTheInvoiceReceivers()
        {
            // The first import adds the customer with one receiver, taken from the default invoice
            // e-mail.
            Import(true, Member("3001", "8024561238", "Mottagare AB"));
            Assert.Single(s.Api.Records($"{Br}/802456-1238/documentreceivers"));

            // Importing the same member again with an empty invoice e-mail must count as an edit
            // and remove that receiver.
            var results = Import(true, Member("3001", "8024561238", "Mottagare AB", invoiceEmail: ""));

            Assert.Equal(SyncResults.Edit, results.Single().Result);
            Assert.Empty(s.Api.Records($"{Br}/802456-1238/documentreceivers"));
        }

        [Fact]
        public void ExistingContactPersonIsNotCreatedTwice()
        {
            SeedCustomer("556200-1114", "Kontakt AB");
            // Same first and last name as the reference person that Member writes.
            s.Api.Seed(Contacts, new JObject { ["ContactPerson:ContactPersonId"] = "CP1", ["ContactPerson:BusinessRelationId"] = "556200-1114", ["ContactPerson:FirstName"] = "Per", ["ContactPerson:LastName"] = "Olsson" });

            Assert.Equal(SyncResults.Edit, Import(true, Member("4001", "5562001114", "Kontakt AB")).Single().Result);

            Assert.Single(s.Api.Records(Contacts).Where(c => (string)c["ContactPerson:BusinessRelationId"] == "556200-1114"));
            // The edit adds no communication forms to this relation, although the member has an
            // e-mail and a phone.
            Assert.Equal(0, Count("556200-1114", "communicationforms"));
        }
    }
}
