/*
 * Collects every item of a paged endpoint by calling a supplied page-fetch function repeatedly and
 * appending each page's Data to one list. The two overloads share the same loop; the second only
 * passes an entityId through to fetchers that page a child collection of one entity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models;
using Belnolio.Figurator.Libs.Shared.Features.Application.Constants;

namespace Belnolio.Figurator.Libs.Sdk.Helpers;

public static class ProviderHelpers
{
    public static async Task<List<T>> GetAllEntitiesAsync<T, TQuery>(
            System.Func<TQuery, int, int, Task<PaginatedResponse<T>>> fetchFunction,
            TQuery query,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            List<T> entities = new List<T>();
            int currentPageNumber = 1;
            bool hasNextPage;

            // A do-while, so the first page is always requested, even when TotalCount turns out to
            // be zero.
            do
            {
                PaginatedResponse<T> response = await fetchFunction(query, currentPageNumber, pageSize);
                entities.AddRange(response.Data);
                // Uses the page number and page size the server reports, not the requested
                // pageSize: TotalCount 250 with PageSize 100 continues after page 1 (100<250) and
                // page 2 (200<250), and stops after page 3 (300≥250).
                hasNextPage = response.Meta.CurrentPage * response.Meta.PageSize < response.Meta.TotalCount;
                currentPageNumber++;
            } while (hasNextPage);

            return entities;
        }
        
        public static async Task<List<T>> GetAllEntitiesAsync<T, TQuery>(
            System.Func<string, TQuery, int, int, Task<PaginatedResponse<T>>> fetchFunction,
            string entityId,
            TQuery query,
            int pageSize = UrlConstants.DEFAULT_PAGE_SIZE)
        {
            List<T> entities = new List<T>();
            int currentPageNumber = 1;
            bool hasNextPage;

            do
            {
                PaginatedResponse<T> response = await fetchFunction(entityId, query, currentPageNumber, pageSize);
                entities.AddRange(response.Data);
                hasNextPage = response.Meta.CurrentPage * response.Meta.PageSize < response.Meta.TotalCount;
                currentPageNumber++;
            } while (hasNextPage);

            return entities;
        }
}
