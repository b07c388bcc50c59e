/*
 * One order line with an article number, its quantity and an id.
 */
namespace DraneRen.Models
{
	public class OrderRowModel
	{
		public string ArticleNo { get; set; }
		public decimal Qty { get; set; }
		public long Id { get; set; }
	}
}
