/*
 * Works out membership dates for a customer buying a set of products. CalculateMembership checks
 * its inputs and requires a membership article before it picks a date rule by CustomerGroupID.
 * Each rule builds a PeriodOfValidity either from the current time or from the customer's stored
 * dates, then passes it through ValidatePeriodDates. PeriodOfValidity.IsMembershipActive then
 * tests the current time against the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Features.Products.Models;

namespace DraneRen.Features.Member.MembershipCalculator
{
    public static class PeriodCalculator
    {
        /*! Logik för att räkna ut vilka datum som blir aktuella för
         * medlemskapet */

        public static PeriodOfValidity CalculateMembership(Customer customer, List<Product> products)
        {
            if (customer == null) throw new ArgumentNullException(nameof(customer));
            if (products == null) throw new ArgumentNullException(nameof(products));

            // The ids come from the same list, so HasMembershipArticle's filter keeps every
            // product. The check is therefore whether any product has CommodityCodeId "1".
            var artnos = products.Select(x => x.ProductId).ToList();

            if (!HasMembershipArticle(products, artnos)) throw new ArgumentException("No membership article found");

            // Group "1" renews from stored dates, while "2", "3" and "8" run 364, 183 and 365 days
            // from now. Any other group, including null, throws ArgumentException.
            switch (customer.CustomerGroupID)
            {
                case "1": //Förnyande medlem
                    return CalculateRenewingCustomer(customer);
                case "2": //Ny medlem
                    return CalculateNewCustomer(customer);
                case "3": //6 månaders
                    return CalculateSixMonthsCustomer(customer);
                case "8":
                    return CalculateNewCompany(customer);
                default:
                    throw new ArgumentException("Invalid customer group id");
            }
        }

        private static PeriodOfValidity CalculateRenewingCustomer(Customer customer)
        {
            PeriodOfValidity period = new PeriodOfValidity();
            // For a stored ToDate T, the new period runs from T plus 1 day to T plus 365 days, so
            // it starts the day after the old one ends. Without a ToDate it runs from now plus 1
            // day to now plus 365 days. MemberFrom keeps FF_FromDate when one is present.
            period.MemberFrom = customer.FF_FromDate ?? DateTime.Now;
            period.StartDate = customer.FF_ToDate ?? DateTime.Now;
            period.EndDate = customer.FF_ToDate?.AddDays(365) ?? DateTime.Now.AddDays(365);
            period.StartDate = period.StartDate.Value.AddDays(1);

            ValidatePeriodDates(period);

            return period;
        }

        /*! Kund som köper innevarande dag till 364 dagar framåt */
        private static PeriodOfValidity CalculateNewCustomer(Customer customer)
        {

            // Each DateTime.Now is read separately, here and in the other rules, so the three
            // values can differ by a few ticks.
            PeriodOfValidity period = new PeriodOfValidity()
            {
                MemberFrom = DateTime.Now,
                StartDate = DateTime.Now,
                EndDate = DateTime.Now.AddDays(364),
            };

            period.MemberFrom = period.MemberFrom.Value;
            period.StartDate = period.StartDate.Value;

            ValidatePeriodDates(period);

            return period;
        }

        /*! Kund som köper innevarande dag till 183 dagar framåt */
        private static PeriodOfValidity CalculateSixMonthsCustomer(Customer customer)
        {

            PeriodOfValidity period = new PeriodOfValidity()
            {
                MemberFrom = DateTime.Now,
                StartDate = DateTime.Now,
                EndDate = DateTime.Now.AddDays(183),
            };

            ValidatePeriodDates(period);

            return period;
        }

        /*! Kund som köper innevarande dag till 365 dagar framåt */
        private static PeriodOfValidity CalculateNewCompany(Customer customer)
        {

            PeriodOfValidity period = new PeriodOfValidity()
            {
                MemberFrom = DateTime.Now,
                StartDate = DateTime.Now,
                EndDate = DateTime.Now.AddDays(365),
            };

            ValidatePeriodDates(period);

            return period;
        }

        /*! Validering av datumen */
        private static void ValidatePeriodDates(PeriodOfValidity period)
        {
            // Any non-null date before 1 January 2020 is replaced with 1 January 1753, and null
            // dates are left alone. For example, a renewing customer whose FF_FromDate lies in
            // 2015 gets MemberFrom 1753-01-01.
            if (period.MemberFrom != null)
            {
                if (period.MemberFrom.Value < new DateTime(2020, 1, 1))
                {
                    period.MemberFrom = new DateTime(1753, 01, 01);
                }
            }

            if (period.StartDate != null)
            {
                if (period.StartDate.Value < new DateTime(2020, 1, 1))
                {
                    period.StartDate = new DateTime(1753, 01, 01);
                }
            }

            if (period.EndDate != null)
            {
                if (period.EndDate.Value < new DateTime(2020, 1, 1))
                {
                    period.EndDate = new DateTime(1753, 01, 01);
                }
            }
        }

        public static bool HasMembershipArticle(List<Product> products, List<string> artnos)
        {
            Controllers.LogController.Instance.AddEventDebug("ImportInvoiceController.ImportFile()",
                $"Extracting rows with file guard");
            
            var membershipArticles = products.Where(x => artnos.Contains(x.ProductId)).ToList();
            // True when at least one product has CommodityCodeId "1"; an empty list gives false.
            return membershipArticles.Any(x => x.CommodityCodeId == "1");
        }

        public static bool IsMembershipArticle(List<Product> products, string artno)
        {
            // Only the first product with this id is checked, and an unknown id gives false.
            var product = products.FirstOrDefault(x => x.ProductId == artno);
            return product != null && product.CommodityCodeId == "1";
        }
    }
    /// <summary>
    /// All three dates are nullable, and a lifted comparison with null is false, so
    /// IsMembershipActive returns false when StartDate or EndDate is null.
    /// </summary>
    public class PeriodOfValidity
    {
        public DateTime? MemberFrom { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public bool IsMembershipActive()
        {
            // Both bounds are inclusive and include the time of day, so the membership stays
            // active up to the exact instant of EndDate.
            return DateTime.Now >= this.StartDate &&
                   DateTime.Now <= this.EndDate;
        }
    }
}
