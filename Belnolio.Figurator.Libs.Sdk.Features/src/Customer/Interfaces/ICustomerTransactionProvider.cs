/*
 * Contract listing customer transactions for a date, or for one customer where the date may be
 * null; filterByPostingDate defaults to false in both overloads.
 */
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Interfaces
{
    public interface ICustomerTransactionProvider
    {
        Task<List<CustomerTransaction>> ListAsync(DateTime date, bool filterByPostingDate = false);
        Task<List<CustomerTransaction>> ListAsync(string customerId, DateTime? date, bool filterByPostingDate = false);
    }
}
