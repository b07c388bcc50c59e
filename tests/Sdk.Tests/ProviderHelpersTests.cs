/*
 * Tests ProviderHelpers.GetAllEntitiesAsync, which gathers every row from a paged list call, in a
 * form without and a form with a parent key. The private Page helper acts as the list endpoint. It
 * logs each requested page number into a list the test owns and returns that page's slice of rows
 * 0..total-1 along with a Meta block. The tests can then assert both which pages were fetched and
 * the merged result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Xunit;

namespace Sdk.Tests
{
    public class ProviderHelpersTests
    {
        // A fake list endpoint of `total` rows: it records each requested page.
        private static PaginatedResponse<int> Page(List<int> requested, int total, int page, int size)
        {
            requested.Add(page);
            // Rows start at (page-1)*size, and the count is clamped to 0..size. With total 100 and
            // size 50, page 2 gives 50..99 and page 3 would give none.
            var rows = Enumerable.Range((page - 1) * size, System.Math.Max(0, System.Math.Min(size, total - (page - 1) * size))).ToList();
            return new PaginatedResponse<int> { Data = rows, Meta = new Meta { TotalCount = total, PageSize = size, CurrentPage = page } };
        }

        [Fact]
        public async Task GetAllEntities_StopsOnThePageThatReachesTotalCount()
        {
            var requested = new List<int>();

            // With 100 rows at 50 per page, page 2 reaches TotalCount, so the helper must stop
            // without asking for an empty page 3.
            var all = await ProviderHelpers.GetAllEntitiesAsync<int, string>(
                (query, page, size) => Task.FromResult(Page(requested, 100, page, size)), "q", 50);

            Assert.Equal(new[] { 1, 2 }, requested);
            Assert.Equal(Enumerable.Range(0, 100), all);
        }

        [Fact]
        public async Task GetAllEntities_ForOneParent_PassesTheParentToEveryPage()
        {
            var requested = new List<int>();
            var parents = new List<string>();

            // 120 rows at 50 per page need three pages, the last holding only 20 rows (100..119).
            var all = await ProviderHelpers.GetAllEntitiesAsync<int, string>(
                (parent, query, page, size) => { parents.Add(parent); return Task.FromResult(Page(requested, 120, page, size)); },
                "P-1", "q", 50);

            Assert.Equal(new[] { 1, 2, 3 }, requested);
            // Every page request must carry the same parent key that was handed to the helper.
            Assert.All(parents, p => Assert.Equal("P-1", p));
            Assert.Equal(120, all.Count);
        }
    }
}
