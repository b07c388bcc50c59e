/*
 * Reads an Inyett Excel export into InyettModel rows and writes each row's facts onto the matching
 * existing customer and its business relation. ImportInyettFile calls ParseExcel first, so the
 * whole sheet is read into memory before any lookup starts. Each row with an organisation number
 * is normalised and looked up through MembershipService. When exactly one customer matches, the
 * customer is saved before its business relation. Rows without a match are skipped, so nothing is
 * created. Every provider call is awaited synchronously, so a failing call throws out of the loop
 * and the remaining rows are not processed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using DraneRen.Controllers;
using DraneRen.Features.Member.Service;
using DraneRen.Utils;
using OfficeOpenXml;
using BELNOLIO.VismaBusiness.Helpers;
using Belnolio.Figurator.Libs.Sdk.Features.Crm.BusinessRelations.Interface;

namespace DraneRen.Features.Inyett
{
    /// <summary>
    /// One spreadsheet row as ParseExcel reads it. ParseExcel never sets MembershipNumber or
    /// Rating, so they stay null and 0. NumberOfEmployees goes to the business relation and every
    /// other fact goes to the customer.
    /// </summary>
    public class InyettModel
    {
        /*! Datakällans medlemsnr, dock idag aldrig ifyllt */
        public string MembershipNumber { get; set; }
        /*! Namn */
        public string Name { get; set; }

        /*! Org.nr */
        public string OrganizationNumber { get; set; }

        /*! Branschkod */
        public string IndustryCode { get; set; }

        /*! Kreditbetyg */
        public int Rating { get; set; }

        /*! Skattesedel */
        public bool FTax { get; set; }

        /*! Antal anställda */
        public int NumberOfEmployees { get; set; }

        /*! Omsattning */
        public int Turn { get; set; }

        /*! Registrering */
        public DateTime? RegistrationYear { get; set; }
    }

    public class InyettUpdateService
    {
        /// <summary>
        /// A fixed culture for all date parsing in ParseExcel, so the result does not depend on the
        /// culture of the machine running the import.
        /// </summary>
        private static readonly CultureInfo SwedishCulture = new CultureInfo("sv-SE");

        public void ImportInyettFile(string filePath)
        {
            LogController.Instance.NewItem("Importerar fil ifrån Inyett");
            // Both providers are resolved once per import and shared by every row.
            var customerProvider = ServiceLocator.GetService<ICustomerProvider>();
            var businessRelationProvider = ServiceLocator.GetService<IBusinessRelationProvider>();
            var data = ParseExcel(filePath);
            foreach (var item in data)
            {
                if (item.OrganizationNumber != null)
                {
                    // Any ten characters without a hyphen get one inserted after the sixth, so
                    // 5560001234 becomes 556000-1234 before the lookup. Other lengths and values
                    // that already contain a hyphen pass unchanged.
                    if (item.OrganizationNumber.Length == 10 && item.OrganizationNumber.Contains("-") == false)
                    {
                        item.OrganizationNumber = item.OrganizationNumber.Insert(6, "-");
                    }
                    // Null unless exactly one customer matches, in which case the row is skipped.
                    var customer = MembershipService.GetCustomerByOrganizationNumber(customerProvider, item.OrganizationNumber);
                    // The business relation is read by the customer's BusinessRelationID, the key it
                    // is saved under below.
                    var businessRelation = customer == null ? null : Task.Run(async () => await businessRelationProvider.GetAsync(customer.BusinessRelationID))
                        .GetAwaiter()
                        .GetResult();

                    if (customer != null)
                    {
                        // Sheet values overwrite the stored ones unconditionally: a date that
                        // matched no format becomes null and unparsed turnover becomes 0.
                        customer.FF_FTax = item.FTax;
                        customer.FF_RegistrationDate = item.RegistrationYear;
                        customer.FF_Turnover = item.Turn;
                        customer.CompanyName = item.Name;
                        customer.BlockedReasonId = item.IndustryCode;
                        // A customer with no relation under this key gets its own facts only.
                        if (businessRelation != null)
                        {
                            businessRelation.NumberOfEmployees = item.NumberOfEmployees;
                        }
                        // The customer is sent with CustomerID null and is addressed by its
                        // BusinessRelationID.
                        customer.CustomerID = null;

                        // The customer is saved first. If this put throws, the relation update for
                        // the same row is never attempted.
                        Task.Run(async () => await customerProvider.PutAsync(
                            customer.BusinessRelationID,
                            customer)).GetAwaiter().GetResult();

                        if (businessRelation != null)
                        {
                            Task.Run(async () => await businessRelationProvider.PutAsync(
                                customer.BusinessRelationID,
                                businessRelation)).GetAwaiter().GetResult();
                        }
                    }
                }
            }
            // Logged only when every row finished without an exception.
            LogController.Instance.NewItem("Import slutförd");
        }

        /// <summary>
        /// Reads the worksheet at index 1 from row 2 on, so row 1 is treated as a header. Columns
        /// are 1 name, 2 organisation number, 3 industry code, 4 F-tax, 5 employees, 6 turnover and
        /// 8 registration date; column 7 is not read.
        /// </summary>
        public static List<InyettModel> ParseExcel(string filePath)
        {
            //! Lista som är INyettModellen som kommer tillbaka från filen som kommer in
            List<InyettModel> data = new List<InyettModel>();
            //! Öppna upp filen
            using (ExcelPackage xlPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                var worksheet = xlPackage.Workbook.Worksheets[1];

                var rowCount = worksheet.Dimension.Rows;

                for (int row = 2; row <= rowCount; row++)
                {
                    // A blank name skips the row even when its other columns are filled.
                    if (string.IsNullOrWhiteSpace(worksheet.Cells[row, 1].Text))
                    {
                        continue;
                    }

                    // F-tax is true only for the exact text "1"; text such as "Ja" or "1.0" gives
                    // false.
                    var fTax = worksheet.Cells[row, 4].Text;
                    var registrationYear = worksheet.Cells[row, 8].Text;

                    // Four formats are tried in order: plain date, day 00, date with time, and day
                    // 00 with time. The 00 is literal text, so 2015-03-00 parses and is then set
                    // to the first of March. When all four fail, date is left at
                    // default(DateTime), which becomes a null RegistrationYear.
                    DateTime date;

                    // Try to parse the date with the provided format
                    if (!DateTime.TryParseExact(registrationYear, "yyyy-MM-dd", SwedishCulture, DateTimeStyles.None, out date))
                    {
                        // If yyyy-MM-dd is not found, try yyyy-MM-00 and use the first day of the month
                        if (DateTime.TryParseExact(registrationYear, "yyyy-MM-00", SwedishCulture, DateTimeStyles.None, out date))
                        {
                            date = new DateTime(date.Year, date.Month, 1); // Set the day to the first day of the month
                        }
                        else
                        {
                            // If the date is in the format "yyyy-MM-dd HH:mm:ss", parse it
                            if (DateTime.TryParseExact(registrationYear, "yyyy-MM-dd HH:mm:ss", SwedishCulture, DateTimeStyles.None, out date))
                            {
                                // Successfully parsed full datetime with hours
                            }
                            else
                            {
                                // If not found, try yyyy-MM-00 with time
                                if (DateTime.TryParseExact(registrationYear, "yyyy-MM-00 HH:mm:ss", SwedishCulture, DateTimeStyles.None, out date))
                                {
                                    date = new DateTime(date.Year, date.Month, 1); // Set the day to the first day of the month
                                }
                            }
                        }
                    }

                    // Empty name, organisation number and industry code cells become null.
                    // Employee or turnover text that is not a whole number, such as 12.5 or an
                    // empty cell, becomes 0.
                    InyettModel element = new InyettModel()
                    {
                        Name = string.IsNullOrWhiteSpace(worksheet.Cells[row, 1].Text) ? null : worksheet.Cells[row, 1].Text,
                        OrganizationNumber = string.IsNullOrWhiteSpace(worksheet.Cells[row, 2].Text) ? null : worksheet.Cells[row, 2].Text,
                        IndustryCode = string.IsNullOrWhiteSpace(worksheet.Cells[row, 3].Text) ? null : worksheet.Cells[row, 3].Text,
                        FTax = fTax == "1",
                        NumberOfEmployees = int.TryParse(worksheet.Cells[row, 5].Text, out int employees) ? employees : 0,
                        Turn = int.TryParse(worksheet.Cells[row, 6].Text, out int turn) ? turn : 0,
                        RegistrationYear = date == default(DateTime) ? (DateTime?)null : date,
                    };

                    data.Add(element);
                }
            }

            return data;
        }
    }
}
