/*
 * Pairs one page of items with its Meta, and Data starts as an empty list rather than null.
 */
using System.Collections.Generic;

namespace Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models
{
    public class PaginatedResponse<T>
    {
        public List<T> Data { get; set; } = new List<T>();
        /// <summary>
        /// A new response reports CurrentPage 0, which overrides Meta's own default of 1.
        /// </summary>
        public Meta Meta { get; set; } = new Meta
        {
            CurrentPage = 0,
            PageSize = 0,
            TotalCount = 0
        };
    }
}
