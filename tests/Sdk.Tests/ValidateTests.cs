/*
 * Checks that posting a product adjustment journal with a null name fails validation, using
 * Flurl's HttpTest to fake and record HTTP traffic.
 */
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Features.Application.Context;
using Belnolio.Figurator.Libs.Sdk.Features.Journal.Stock.ProductAdjustmentJournals;
using Belnolio.Figurator.Libs.Shared.Exceptions;
using Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.ProductAdjustmentJournals.Models;
using Flurl.Http.Testing;
using Xunit;

namespace Sdk.Tests
{
    // ProductJournalCommonValidator (NotNull Name) is found for the journal subclass by the
    // Validate extension that the providers call before every write.
    public class ValidateTests
    {
        public ValidateTests()
        {
            // xUnit builds a fresh instance for each test, so the base URL is set before every
            // test runs.
            CustomContext.Set(CustomContext.Keys.BaseUrl, "http://127.0.0.1:5080/");
        }

        [Fact]
        public async Task JournalWithoutName_ThrowsValidationException_BeforeAnyRequest()
        {
            // While this HttpTest is in scope it captures Flurl calls, so no server needs to
            // answer.
            using (var httpTest = new HttpTest())
            {
                var ex = await Assert.ThrowsAsync<ValidationException>(
                    () => new ProductAdjustmentJournalProvider().PostAsync(new ProductAdjustmentJournal { Name = null }));

                Assert.Contains("Name", ex.Message);
                // An empty call log shows the validation failure came before any request was sent.
                httpTest.ShouldNotHaveMadeACall();
            }
        }
    }
}
