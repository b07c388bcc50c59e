/*
 * Carries the outcome of syncing one customer: the local member, its counterpart and any
 * validation errors.
 */
using DraneRen.Features.Member.Models;
using System;
using System.Text;

namespace DraneRen.Models
{
	class SyncCustomerResult
	{
		public String Message { get; set; }
		/// <summary>
		/// Puts each error message on its own line. Returns null when there is no array and an
		/// empty string for an empty one.
		/// </summary>
		public String GetValidationError()
		{
			if (this.ValidationErrors != null)
			{
				StringBuilder sb = new StringBuilder();
				foreach (var err in ValidationErrors)
				{
					sb.AppendLine(err.Message);
				}
				return sb.ToString();
			}
			return null;
		}

		public SyncResults Result { get; set; }
		public MemberModel Member { get; set; }
		public CustomerDTO VbsMember { get; set; }
		public CustomerValidationError[] ValidationErrors { get; set; }
	}
}
