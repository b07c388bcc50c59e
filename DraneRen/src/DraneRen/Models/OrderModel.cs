/*
 * Holds an order with its rows, import outcome and order state. A new order starts with Id 0,
 * Unknown states, the current local time as creation date and an empty row list. Add merges rows
 * per article number, and the one-argument Save passes to the two-argument overload with rows
 * included.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneRen.Models
{
	internal class OrderModel
	{
		internal long Id { get; set; }
		internal enum ImportStates
		{
			Unknown = 0,
			ImportOk = 1,
			ImportFailed = 2
		}
		internal enum AgreementTypes
		{
			Avtal = 0,
			StressFri = 1,
			Konsult = 2
		}
		internal ImportStates ImportStatus { get; set; }
		internal String Error { get; set; }
		public long? VismaDocumentNo { get; set; }
		internal long? VBSCustomerNo { get; set; }
		internal DateTime CreationDate { get; set; }
		internal AgreementTypes Type { get; set; }
		internal long LimeCustomerId { get; set; }
		internal List<OrderRowModel> Items { get; set; }
		internal enum OrderStates
		{
			Unknown = 0,
			Error = 1,
			Created = 2,
			Released = 3,
			Cancelled = 4
		}
		internal OrderStates OrderStatus { get; set; }

		public OrderModel()
		{
			this.Id = 0;
			this.ImportStatus = ImportStates.Unknown;
			this.CreationDate = DateTime.Now;
			this.VBSCustomerNo = null;
			this.Items = new List<OrderRowModel>();
			this.OrderStatus = OrderStates.Unknown;
		}

		/// <summary>
		/// Article numbers match regardless of case, so Add("ab1", 2) then Add("AB1", 3) leaves one
		/// row with Qty 5 that keeps the first spelling "ab1". articleNo must not be null.
		/// </summary>
		internal void Add(String articleNo, decimal quantity)
		{
			var existingItem = this.Items.Where(x => x.ArticleNo.ToUpper().Equals(articleNo.ToUpper()));
			if (existingItem.Any())
			{
				existingItem.First().Qty += quantity;
			}
			else
			{
				var row = new OrderRowModel();
				row.ArticleNo = articleNo;
				row.Qty = quantity;
				this.Items.Add(row);
			}
		}
		public static void Save(OrderModel model)
		{
			Save(model, true);
		}
		internal static void Save(OrderModel ordermodel, bool includerows)
		{
		}
	}
}
