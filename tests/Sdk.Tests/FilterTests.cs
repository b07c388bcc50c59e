/*
 * Checks how the customer list call encodes its filters. The constructor points the static
 * CustomContext at a local base URL and clears the token. The test then fakes the HTTP layer with
 * Flurl's HttpTest, calls CustomerProvider.ListAsync with two FilterParameter values, and inspects
 * the single recorded request: its path, its filter query value and the parsed reply.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Customer.Providers;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Flurl.Http.Testing;
using Xunit;

namespace Sdk.Tests
{
    // Flurl's HttpTest records the calls the providers make; no request leaves the process.
    public class FilterTests
    {
        public FilterTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test. The path
            // assertion below expects this base URL as its prefix.
            CustomContext.Set(CustomContext.Keys.BaseUrl, "http://127.0.0.1:5080/");
            // The context is static, so clearing the token keeps a token set by another test from
            // reaching this request.
            CustomContext.Set(CustomContext.Keys.AuthorizationToken, null);
        }

        [Fact]
        public async Task CustomerList_SendsTheFiltersAsOneFilterQueryWithOperatorNames()
        {
            using (var httpTest = new HttpTest())
            {
                // The canned reply holds exactly one customer, which the Assert.Single at the end
                // relies on.
                httpTest.RespondWithJson(new { Customers = new[] { new Dictionary<string, string> { ["Customer:CustomerID"] = "7" } } });

                var customers = await new CustomerProvider().ListAsync(new List<FilterParameter>
                {
                    new FilterParameter { Field = "Customer:CustomerID", Value = "7", Operator = Operator.Equals },
                    new FilterParameter { Field = "Company:Name", Value = "A", Operator = Operator.StartsWith },
                });

                var call = httpTest.CallLog.Single();
                // Only the part before '?' is compared; the filter value is checked on its own
                // below.
                Assert.Equal("http://127.0.0.1:5080/services/Customer/customers", call.Request.Url.ToString().Split('?')[0]);
                // The expected value is one JSON array in list order, with Operator written as the
                // enum name, not its number. Reordering the FilterParameter list changes this
                // string.
                Assert.Equal(
                    "[{\"Field\":\"Customer:CustomerID\",\"Value\":\"7\",\"Operator\":\"Equals\"},{\"Field\":\"Company:Name\",\"Value\":\"A\",\"Operator\":\"StartsWith\"}]",
                    call.Request.Url.QueryParams.FirstOrDefault("filter"));
                Assert.Single(customers);
            }
        }
    }
}
