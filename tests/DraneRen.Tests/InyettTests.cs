using DraneRen.Features.Inyett;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DraneRen.Tests
{
    /// <summary>"Välj fil" + "Läs in": company facts from an Inyett workbook go onto the matching customers.</summary>
    [Collection("standins")]
    public class InyettTests
    {
        /// <summary>
        /// One instance is shared by every test class in the "standins" collection.
        /// </summary>
        readonly StandIns s;

        public InyettTests(StandIns standIns)
        {
            s = standIns;
            // Points settings and context at this fixture again before each test, because other
            // classes in the collection change that process-wide state.
            s.Use();
        }

        /// <summary>A workbook with a header row and one row per company: name, org no, industry, F-tax, employees, turnover, -, registered.</summary>
        string Workbook(params string[][] rows)
        {
            // The GUID name keeps workbooks from different tests apart in the shared data folder.
            var path = Path.Combine(s.DataDir, Guid.NewGuid().ToString("N") + ".xlsx");
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Inyett");
                // Only the first header cell is filled, and data starts on row 2.
                sheet.Cells[1, 1].Value = "Företagsnamn";
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Cells[r + 2, c + 1].Value = rows[r][c];
                package.Save();
            }
            return path;
        }

        [Fact]
        public void MatchingCustomersGetTheCompanyFactsAndOthersAreSkipped()
        {
            foreach (var id in new[] { "556300-0001", "556300-0002" })
            {
                // The customer id, the business relation id and the organisation number are the
                // same dashed string. The old name is there so the test can see the import replace
                // it.
                s.Api.Seed("services/Customer/customers", new JObject { ["Customer:CustomerID"] = id, ["Customer:FK_BusinessRelationId"] = id, ["Company:CompanyName"] = "Gammalt namn" });
                s.Api.Seed("services/BusinessRelation/businessrelations", new JObject { ["BusinessRelation:BusinessRelationID"] = id, ["BusinessRelation:NumberOfEmployees"] = 1 });
            }
            // 556300-0003 has a relation but no customer, so its workbook row must change nothing.
            s.Api.Seed("services/BusinessRelation/businessrelations", new JObject { ["BusinessRelation:BusinessRelationID"] = "556300-0003", ["BusinessRelation:NumberOfEmployees"] = 1 });
            // Alfa gives its number without the dash and Beta with it, and both must still match.
            // Beta's day 00 must become the 1st of June.
            var file = Workbook(
                new[] { "Alfa AB", "5563000001", "62010", "1", "12", "5400000", "", "2015-03-17" },
                new[] { "Beta AB", "556300-0002", "47110", "0", "3", "800000", "", "2019-06-00" },
                new[] { "Gamma AB", "556300-0003", "10000", "1", "40", "9000000", "", "2001-01-01" });

            new InyettUpdateService().ImportInyettFile(file);

            // Single also fails the test if the import created a second record with the same id.
            JObject Customer(string id) => (JObject)s.Api.Records("services/Customer/customers").Single(c => (string)c["Customer:CustomerID"] == id);
            int Employees(string id) => (int)s.Api.Records("services/BusinessRelation/businessrelations").Single(b => (string)b["BusinessRelation:BusinessRelationID"] == id)["BusinessRelation:NumberOfEmployees"];
            var alfa = Customer("556300-0001");
            // F-tax "1" becomes true and "0" false, and turnover is read as a long. The employee
            // count is stored on the business relation, not on the customer.
            Assert.Equal(new object[] { "Alfa AB", 5400000L, true, new DateTime(2015, 3, 17), 12 },
                new object[] { (string)alfa["Company:CompanyName"], (long)alfa["Customer:FF_Turnover"], (bool)alfa["Customer:FF_FTax"], (DateTime)alfa["Customer:FF_RegistrationDate"], Employees("556300-0001") });
            var beta = Customer("556300-0002");
            Assert.Equal(new object[] { 800000L, false, new DateTime(2019, 6, 1), 3 },
                new object[] { (long)beta["Customer:FF_Turnover"], (bool)beta["Customer:FF_FTax"], (DateTime)beta["Customer:FF_RegistrationDate"], Employees("556300-0002") });
            // Gamma's relation keeps the seeded 1 rather than the workbook's 40.
            Assert.Equal(1, Employees("556300-0003"));
        }

        [Fact]
        public void CustomerWithoutABusinessRelationGetsItsFactsAndTheImportGoesOn()
        {
            foreach (var id in new[] { "556300-0011", "556300-0012" })
                s.Api.Seed("services/Customer/customers", new JObject { ["Customer:CustomerID"] = id, ["Customer:FK_BusinessRelationId"] = id });
            s.Api.Seed("services/BusinessRelation/businessrelations", new JObject { ["BusinessRelation:BusinessRelationID"] = "556300-0012", ["BusinessRelation:NumberOfEmployees"] = 1 });

            // Each row stops after the employee column, and its industry and F-tax cells are
            // empty.
            new InyettUpdateService().ImportInyettFile(Workbook(new[] { "Utan relation AB", "556300-0011", "", "", "7" }, new[] { "Med relation AB", "556300-0012", "", "", "9" }));

            // The missing relation must not stop the import: 0011 still gets its name, and the
            // next row still sets 9 employees for 0012.
            Assert.Equal("Utan relation AB", (string)s.Api.Records("services/Customer/customers").Single(c => (string)c["Customer:CustomerID"] == "556300-0011")["Company:CompanyName"]);
            Assert.Equal(9, (int)s.Api.Records("services/BusinessRelation/businessrelations").Single(b => (string)b["BusinessRelation:BusinessRelationID"] == "556300-0012")["BusinessRelation:NumberOfEmployees"]);
        }

        [Fact]
        public void RegistrationDateIsReadWithOrWithoutTimeAndDay()
        {
            // Calls ParseExcel directly, with no API records involved.
            var rows = InyettUpdateService.ParseExcel(Workbook(
                new[] { "A", "1", "", "", "", "", "", "2015-03-17 08:30:00" },
                new[] { "B", "2", "", "", "", "", "", "2019-06-00 00:00:00" },
                new[] { "", "3", "", "", "", "", "", "2020-01-01" },
                new[] { "C", "4", "", "", "", "", "", "17/3 2015" }));

            // The row with an empty name is dropped, so only three rows come back.
            Assert.Equal(new[] { "A", "B", "C" }, rows.Select(r => r.Name));
            // A time of day is kept and day 00 becomes the 1st. "17/3 2015" is in another format
            // and gives null instead of an error.
            Assert.Equal(new DateTime?[] { new DateTime(2015, 3, 17, 8, 30, 0), new DateTime(2019, 6, 1), null }, rows.Select(r => r.RegistrationYear));
        }
    }
}
