/*
 * Only a batch id; its key defaults to "BatchId".
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models
{
    public class CreateProductBatch
    {
        public string BatchId { get; set; }
    }
}
