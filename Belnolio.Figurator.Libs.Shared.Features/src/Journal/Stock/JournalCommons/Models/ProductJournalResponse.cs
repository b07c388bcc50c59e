/*
 * Declares its own Lines of ProductJournalLineItemResponse, hiding the base class's list of the
 * same name.
 */
using System.Collections.Generic;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.JournalCommons.Models
{
    public class ProductJournalResponse : ProductJournalCommon
    {
        public List<ProductJournalLineItemResponse> Lines { get; set; }
    }
}
