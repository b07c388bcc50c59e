/*
 * Holds paging counters for a list response, and a bare Meta starts at page 1.
 */
using System;

namespace Belnolio.Figurator.Libs.Shared.Features.Api.Pagination.Models
{
    public class Meta
    {
        public int TotalCount { get; set; }
        public int PageSize { get; set; }
        public int CurrentPage { get; set; } = 1;
        /// <summary>
        /// Has only a getter, so it stays fixed at the UTC time this instance was built.
        /// </summary>
        public DateTime ServerTimeUtc { get; } = DateTime.Now.ToUniversalTime();
    }
}
