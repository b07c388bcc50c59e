/*
 * Lists customer transactions from services/Customer/customers. One overload covers all customers
 * for a single date. The other covers one customer, with the date optional. The date is sent as
 * yyyy-MM-dd, and filterByPostingDate is sent as dateIsPostingDate. Both overloads parse into an
 * EntityObjectContainer and return its CustomerTransactions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl;
using Flurl.Http;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Providers
{
    public class CustomerTransactionProvider : ICustomerTransactionProvider
    {
        private static readonly string CustomerUrlSuffix = Url.Combine("services", "Customer");

        public async Task<List<CustomerTransaction>> ListAsync(DateTime date, bool filterByPostingDate = false)
        {
            // Both date and dateIsPostingDate are always set, so Ignore removes nothing here.
            var containerOuterWrapper = await CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CustomerUrlSuffix, "customers", "transactions")
                .SetQueryParams(new
                {
                    date = date.ToString("yyyy-MM-dd"),
                    dateIsPostingDate = filterByPostingDate
                }, NullValueHandling.Ignore)
                .GetJsonAsync<EntityObjectContainer>();

            return containerOuterWrapper.CustomerTransactions;
        }

        public async Task<List<CustomerTransaction>> ListAsync(string customerId, DateTime? date, bool filterByPostingDate = false)
        {
            var url = CustomContext.Get<string>(CustomContext.Keys.BaseUrl)
                .AppendPathSegments(CustomerUrlSuffix, "customers", customerId, "transactions");
            // Without a date no query string is added at all, and filterByPostingDate is then
            // ignored. Flurl's Url.SetQueryParams changes the Url instance in place, so url keeps
            // the parameters even though the return value is discarded.
            if (date != null)
                url.SetQueryParams(new
                {
                    date = date.Value.ToString("yyyy-MM-dd"),
                    dateIsPostingDate = filterByPostingDate
                }, NullValueHandling.Ignore);

            var containerOuterWrapper = await url
                .GetJsonAsync<EntityObjectContainer>();

            return containerOuterWrapper.CustomerTransactions;
        }
    }
}
