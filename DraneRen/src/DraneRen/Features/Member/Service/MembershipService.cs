/*
 * Looks up a single SDK customer by one field value, waiting synchronously on the provider's
 * asynchronous list call. Both methods follow the same steps. Blank input returns null without
 * calling the provider. Otherwise the provider is asked for an Equals match, and a customer is
 * returned only when there is exactly one hit.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraneRen.Features.Member.Service
{
    public static class MembershipService
    {
        /*! Hämta kund från medlemsnr */ 
        public static Customer GetCustomerByMembership(ICustomerProvider customerProvider, string membershipNumber)
        {
            if (string.IsNullOrWhiteSpace(membershipNumber))
            {
                return null;
            }

            // The membership number is matched against Company:CompanyShortName.
            var customer = Task.Run(async () => await customerProvider.ListAsync(new List<FilterParameter>
                {
                    new FilterParameter {Value = membershipNumber.ToString(), Field = "Company:CompanyShortName", Operator = Operator.Equals}
                }))
                .GetAwaiter()
                .GetResult();

            // Zero hits and several hits both return null, so a caller cannot tell a missing
            // customer from an ambiguous one.
            if (customer.Any() == false)
            {
                return null;
            }

            if (customer.Count != 1)
            {
                return null;
            }

            return customer.First();
        }

        /*! Hämta kund från orgnr */
        public static Customer GetCustomerByOrganizationNumber(ICustomerProvider customerProvider, string organizationNumber)
        {
            if (string.IsNullOrWhiteSpace(organizationNumber))
            {
                return null;
            }

            // The organisation number is matched against Customer:CustomerID exactly as given,
            // with no normalisation here. InyettUpdateService inserts the hyphen before calling.
            var customer = Task.Run(async () => await customerProvider.ListAsync(new List<FilterParameter>
                {
                    new FilterParameter {Value = organizationNumber, Field = "Customer:CustomerID", Operator = Operator.Equals}
                }))
                .GetAwaiter()
                .GetResult();

            if (customer.Any() == false)
            {
                return null;
            }

            if (customer.Count != 1)
            {
                return null;
            }

            return customer.First();
        }
    }
}
