/*
 * Key names for page size and page number, matched by their string values.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Application.Constants
{
    public class PaginationConstants
    {
        public const string PAGE_SIZE = "PageSize";
        public const string PAGE_NUMBER = "PageNumber";
    }
}
