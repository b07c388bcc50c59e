/*
 * Connects a program to the Visma Business service through two channels: reads query the database
 * directly through the Entity Framework context `framework`, and writes go through RequestBuilder
 * requests dispatched over `client`. Connect must run before any method that dispatches a request
 * or queries `framework`, and Dispose closes the client and disposes the context. Each write
 * method calls CreateRequest, which replaces the shared `cont` field. It then adds or selects rows
 * on `cont`, dispatches, and on failure calls ThrowFirstError before throwing its own message. The
 * operations cover customer create and edit, delivery addresses, order release, invoices eligible
 * for cancellation through a direct order, and activities built from paid invoices.
 */
using BELNOLIO.VismaBusiness.Settings;
using DraneRen.Controllers;
using DraneRen.Features.Member;
using DraneRen.Helpers;
using DraneRen.Properties;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading;
using Visma.BusinessServices.Client;
using Visma.BusinessServices.Generic;
using Visma.BusinessServices.Wrapper;

namespace DraneRen.Models
{
	public partial class VBSModel : IDisposable
	{
		/// <summary>
		/// The numeric values are compared with stored voucher type codes (VoTp) or passed on as
		/// voucher types, so changing a value changes which transactions match.
		/// </summary>
		public enum InvoiceTypes
		{
			Invoice = 100,
			Credit = 110,
			ManualPayment = 17,
			AutomaticPayment = 126,
			Empty = 0
		}
		/// <summary>
		/// Produced by GetCancellableInvoices and consumed by CreateDirectOrder, which writes
		/// CustomerNo to the new order and InvoiceNo as its reference text.
		/// </summary>
		internal class CancellableInvoice
		{
			internal Int64 InvoiceNo { get; set; }
			internal Int64 CustomerNo { get; set; }
		}

		/// <summary>
		/// Holds a payment transaction together with its invoice transaction and order as one
		/// record.
		/// </summary>
		public class InvoicePayment
		{
			public CustTr Payment { get; set; }
			public CustTr Invoice { get; set; }
			public Ord Order { get; set; }
		}

		/// <summary>
		/// Holds a credit note transaction together with its invoice transaction and order as one
		/// record.
		/// </summary>
		public class InvoiceCredit
		{
			public CustTr CreditNote { get; set; }
			public CustTr Invoice { get; set; }
			public Ord Order { get; set; }
		}

		/// <summary>
		/// Created in Connect and closed and nulled in Disconnect; every Dispatch call uses it.
		/// </summary>
		private GenericServiceClient client;
		/// <summary>
		/// Replaced by every CreateRequest call, so UseTable calls act on the most recent request;
		/// creating a second request before dispatching the first would redirect later row
		/// operations to it.
		/// </summary>
		private Context cont;
		/// <summary>
		/// Created in Connect and reused by all query methods except GetDeliveryAlternativeFor;
		/// disposed only in Dispose.
		/// </summary>
		private VBSEntities framework;

		/// <summary>
		/// Read each time CreateRequest runs, so a change affects only requests built after it.
		/// </summary>
		public int Company { get; set; } = 4;

		/// <summary>
		/// Disconnect does not touch `framework`, so the context is disposed here as a separate
		/// step.
		/// </summary>
		public void Dispose()
		{
			Disconnect();
			if (this.framework != null)
			this.framework.Dispose();
		}

		/// <summary>
		/// Applies the integration credentials from `settings` to the new client and stores
		/// `settings` for CreateRequest.
		/// </summary>
		public void Connect(VBSConnectionSettings settings)
		{
			this.client = new GenericServiceClient();
			var credentials = new Credentials("YOUR-SITE-ID", settings.IntegrationUsername, settings.IntegrationPassword);
			credentials.Apply(client.ClientCredentials);
			Settings = settings;
			this.framework = new VBSEntities();
		}

		/// <summary>
		/// Creates a new request builder with the default context
		/// </summary>
		/// <returns>RequestBuilder with context assosiated</returns>
		private RequestBuilder CreateRequest()
		{
			// Takes its values from the Settings and ContextUser properties, so both should be set
			// before any write method runs.
			return this.CreateRequest(this.Settings, this.ContextUser);
		}

		/// <summary>
		/// Skapa en begäran mot VBS med aktuell kontext.
		/// </summary>
		/// <param name="settings">Inställningar för vbsanslutning</param>
		/// <param name="contextuser">vbsanvändare</param>
		/// <returns></returns>
		private RequestBuilder CreateRequest(BELNOLIO.VismaBusiness.Settings.VBSConnectionSettings settings, String contextuser)
		{
			RequestBuilder request = new RequestBuilder();
			// Stores the request's context in the shared field so the caller can add table
			// operations to it after this method returns.
			cont = request.AddContext();
			cont.SiteId = "YOUR-SITE-ID";
			cont.CompanyNo = Company;
			cont.CultureId = CultureId.SwedishSweden;
			cont.UserName = contextuser;
			return request;
		}

		/// <summary>
		/// Closes the client only when one exists; a second call finds it null and just resets both
		/// fields.
		/// </summary>
		public void Disconnect()
		{
			if (this.client != null){
				this.client.Close();
			}
			this.client = null;
			this.cont = null;
		}

		/// <summary>
		/// Logs every response message, then walks the failed operations. An operation with no
		/// error rows that did not succeed throws with its status object. Otherwise it throws on
		/// the first message of the first error row that has one. It returns without throwing when
		/// no failed operation yields a message, which is why every caller throws its own text
		/// right after.
		/// </summary>
		private static void ThrowFirstError(ResponseReader resp)
		{
			if (resp.Messages.Count > 0)
			{
				foreach (Message message in resp.Messages)
				{
					LogController.log.Debug("Serverity " + message.Severity.ToString());
					LogController.log.Debug("Message " + message.Text);
				}
			}

			foreach (OperationResult errorResult in resp.GetOperationsWithErrors())
			{
				var errorRows = errorResult.GetRowsWithErrors();
				// An operation can fail without any row-level errors; this is the only place such
				// a failure becomes an exception.
				if (errorRows.Count() == 0 && !errorResult.Succeeded)
					throw new Exception(errorResult.StatusObject.ToString());

				// Scans all operation numbers to find and log the result entry belonging to the
				// failed operation; nothing is thrown here.
				foreach (int opno in resp.OperationDictionary.Keys)
				{
					if (resp.OperationResultDictionary[opno].OperationNo == errorResult.OperationNo)
					{
						LogController.log.Debug("----- Object error----------");
						LogController.log.Debug(resp.OperationResultDictionary[opno].ToString());
					}
				}
				foreach (var error in errorRows)
				{
					LogController.log.Debug("----- Operation error----------");
					LogController.log.Debug("Status Object: " + error.StatusObject.ToString());
					foreach (var mess in error.Messages)
					{
						LogController.log.Debug("Severity: " + mess.Severity.ToString());
						LogController.log.Debug("Message: " + mess.Text);
						// Throwing inside the loop means only the first message of the first error
						// row reaches the caller; later rows are never logged.
						throw new Exception(mess.Text);
					}
					LogController.log.Debug("----- ------------------------");

				}

			}
		}

		/// <summary>
		/// Returns the LnNo of a delivery alternative matching the product number and supplier
		/// product number, both compared in upper case, and the supplier number. For example, "ab1"
		/// matches a stored "AB1". It returns -1 for null strings, supplier number 0 or no match.
		/// It opens its own short-lived context instead of using `framework`.
		/// </summary>
		private Int32 GetDeliveryAlternativeFor(String artno, String supartnr, Int32 levnr)
		{
			if (supartnr == null)
				return -1;
			if (artno == null)
				return -1;
			if (levnr == 0)
				return -1;
			using (VBSEntities framework = new VBSEntities())
			{
				String artnrUpper = artno.ToUpper();
				String levartnrUpper = supartnr.ToUpper();
				var DelAltList = framework.DelAlt.Where(item => item.ProdNo.ToUpper().Equals(artnrUpper) && item.SupNo == levnr && item.SupProd.ToUpper().Equals(levartnrUpper));
				// With several matching rows, which LnNo is returned depends on the order the
				// query yields them.
				if (DelAltList.Any())
					return DelAltList.First().LnNo;
			}
			return -1;
		}

		public VBSConnectionSettings Settings { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// Written into every request context as the user name.
		/// </summary>
		public string ContextUser { get; set; }

		/// <summary>
		/// Returns the ActNo of the first actor with this customer number, or null when none
		/// exists.
		/// </summary>
		internal long? GetCustomerActNo(Int64 customerno)
		{

			var list = this.framework.Actors.Where(a => a.CustNo == customerno).Select(a=>a.ActNo);
			if (list.Any())
				return list.First();
			return null;
		}

		/// <summary>
		/// Returns the customer number itself when an actor carries it, otherwise null; the CustNo
		/// != 0 test means 0 never matches.
		/// </summary>
		internal long? ContainsCustomer(long customerno)
		{
			var list = this.framework.Actors.Where(a => a.CustNo != 0 && a.CustNo == customerno).Select(a => a.CustNo);
			if (list.Any())
				return list.First();
			return null;
		}

		/// <summary>
		/// Returns false when any order line with a product number has price 0, logging each such
		/// article. It returns true when all such lines are priced or when the order has none. For
		/// example, lines priced 100 and 0 give false with one log entry.
		/// </summary>
		internal bool CanRelease(long orderno)
		{
			var orderlines = this.framework.OrdLn.Where(x => x.OrdNo == orderno && x.ProdNo != String.Empty).Select(x => new { Price = x.Price, ArtNo = x.ProdNo });

			if(orderlines.Any())
			{
				var discount = orderlines.Where(a => a.Price == 0);
				if(discount.Any())
				{
					foreach (var item in discount)
					{
						LogController.Instance.ItemError($"Artikel {item.ArtNo:d} saknar pris");
					}
					return false;
				}
			}
			return true;

		}

		internal void ReleaseOrder(long orderno)
		{
			RequestBuilder request = this.CreateRequest();
			// UseTable is called on the `cont` just set by CreateRequest, so these handlers belong
			// to this request.
			TableHandler ordered_orders = this.cont.UseTable(127);
			TableHandler orderlines = this.cont.UseTable(128);

			RowSelection selectOrdersFromTable = ordered_orders.SelectRow();
			// The order row is selected by order number, and processing 187 is then queued on it
			// before the single dispatch.
			selectOrdersFromTable.IntegerColumnValue(2868, orderno);

			//release
			selectOrdersFromTable.Row.ExecuteProcessing(187);

			ResponseReader vbsResponse = request.Dispatch(this.client);

			if (!vbsResponse.AllSucceeded)
			{
				ThrowFirstError(vbsResponse);
				throw new Exception("Misslyckades att frisläppa dokument.");
			}
		}

		/// <summary>
		/// Returns null when no actor has this customer number; EditCustomer dereferences the actor
		/// it receives, so a null result must not be passed on.
		/// </summary>
		internal Actor GetDbActor(long custNo)
		{
			return this.framework.Actors.FirstOrDefault(x => x.CustNo == custNo);
		}

		/// <summary>
		/// Updates the customer row selected by customer.CustNo, which must have a value. Delivery
		/// fields are written when the stored actor has no Ad1 or the caller supplied a delivery
		/// address, falling back to the invoice address. Invoice fields work the same way. For
		/// example, with Ad1 stored and DeliveryAddress null, the delivery fields stay unchanged.
		/// </summary>
		internal Int64 EditCustomer(VBSCustomer customer, Actor dbActor)
		{
			RequestBuilder request = this.CreateRequest();

			RowSelection sel = this.cont.UseTable(152).SelectRow();
			sel.IntegerColumnValue(4045, customer.CustNo.Value);//JN03
			Row item = sel.Row;
			Assignment error = null;

			error = CopySharedActorFields(customer, item, error);

			if (string.IsNullOrWhiteSpace(dbActor.Ad1)|| customer.DeliveryAddress != null)
			{
				error = SetDeliveryAddressFields(customer.DeliveryAddress ?? customer.InvoiceAddress, item, error);
            }

			if (string.IsNullOrWhiteSpace(dbActor.Ad4)|| customer.InvoiceAddress != null)
			{
				error = SetInvoiceAddressFields(customer.InvoiceAddress ?? customer.DeliveryAddress, item, error);
            }

			// The projection asks the service to return these columns of the edited row, from
			// which the customer number is read after dispatch.
			var projection = item.ProjectColumns();

			projection.AddColumn(4045);//JN03

			projection.AddColumn(4029);

			projection.AddColumn(4028);


			// Captured after the projection is queued so it names the last operation, whose result
			// is cast to ProjectionResult below.
			int opnr = request.LastOperationNo;

			var vbsresponse = request.Dispatch(this.client);

			if (!vbsresponse.AllSucceeded)
			{
				ThrowFirstError(vbsresponse);
				throw new Exception("Misslyckades att ändra kund i Visma Business");
			}
			if (vbsresponse.OperationResultDictionary.TryGetValue(opnr, out OperationResult result) == false)
			{
				throw new Exception("Misslyckades med att hämta ut kundnummer på ändrat företag.");
			}
			Thread.Sleep(100);
			// Single throws if the projection returned no row or more than one.
			return (((ProjectionResult)result).ResultSet.ResultRows.Select(sak => sak.GetInt64Value(4045))).Single();
		}

		/// <summary>
		/// Builds an activity for a paid invoice. PayDate and InvoiceDate both become today as an
		/// eight-digit yyyyMMdd integer. Membership dates are set only when the invoice's text
		/// dates parse. ConvertVendatorDate throws on a null string, so null Medlemstart or
		/// Medlemslut aborts the call.
		/// </summary>
		internal PayedInvoiceActivityModel ToActivityModel(VBSInvoice vbsinvoice, Actor actor, long ordNo)
		{
			PayedInvoiceActivityModel result = new PayedInvoiceActivityModel();
			result.ActorNo = actor.ActNo;
			result.CustNo = actor.CustNo;
			result.EmployeeNo = actor.EmpNo;
			result.Description = Properties.Settings.Default.PayedActivityMessage;
            int today = int.Parse(DateTime.Today.ToString("yyyyMMdd"));
			result.PayDate = today;
			result.InvoiceDate = today;
			result.OrderNo = ordNo;
			result.R4 = vbsinvoice.R4;
			result.Status = actor.Gr3;//Always sync by medlemsstatus.
			DateTime? dt = ConvertVendatorDate(vbsinvoice.Medlemstart);
			if (dt != null)
				result.MembershipStartDate = BusinessHelper.ConvertToIntDate(dt.Value);
			dt = ConvertVendatorDate(vbsinvoice.Medlemslut);
			if (dt != null)
				result.MembershipEndDate = BusinessHelper.ConvertToIntDate(dt.Value);
			return result;
		}

		/// <summary>
		/// Create Visma Business Customer
		/// 
		/// 
		/// </summary>
		/// <returns>The Cust No of created Customer</returns>
		internal Int64 CreateCustomer(VBSCustomer customer)
		{
			// Adds a new customer row in a single request with a projection that returns the
			// stored customer number. Failures are logged at debug level and rethrown.
			try
			{
				RequestBuilder request = this.CreateRequest();

				Row item = this.cont.UseTable(152).AddRow();

				Assignment error = null;

				// The customer number is supplied by the caller; .Value throws
				// InvalidOperationException when CustNo is null.
				item.SetIntegerValue(4045, customer.CustNo.Value);//JN03

				// A template number is sent only when it is nonzero.
				if (customer.TemplateNo != default(Int64))
				{
					item.SetIntegerValue(8728, customer.TemplateNo);
				}

				// Mutates the caller's object so that a new customer always gets a value in field
				// 4114 when CopySharedActorFields runs.
				if (!customer.Gr3.HasValue) customer.Gr3 = 2;
				
				error = CopySharedActorFields(customer, item, error);

				// Each address set falls back on the other; when both addresses are null, every
				// address field is written as an empty string.
				error = SetDeliveryAddressFields(customer.DeliveryAddress ?? customer.InvoiceAddress, item, error);
				
				error = SetInvoiceAddressFields(customer.InvoiceAddress ?? customer.DeliveryAddress, item, error);
				
				var projection = item.ProjectColumns();

				projection.AddColumn(4045);//JN03

				projection.AddColumn(4029);

				projection.AddColumn(4028);               


				// Taken after the projection is queued, matching the operation cast to
				// ProjectionResult below.
				int opnr = request.LastOperationNo;

				var vbsresponse = request.Dispatch(this.client);

				if (!vbsresponse.AllSucceeded)
				{
					ThrowFirstError(vbsresponse);
					throw new Exception("Misslyckades att skapa kund i Visma Business");
				}

				if (!vbsresponse.OperationResultDictionary.TryGetValue(opnr, out OperationResult result))
				{
					throw new Exception("Misslyckades med att hämta ut kundnummer på skapat företag.");
				}
				Thread.Sleep(50);
				return (((ProjectionResult)result).ResultSet.ResultRows.Select(sak => sak.GetInt64Value(4045))).Single();
			}
			catch (Exception err)
			{
				LogController.log.Debug("CreateCustomer::", err);
				throw err;
			}
		}

		/// <summary>
		/// Null or empty text values are written as empty strings, so on edit they clear stored
		/// values. The three group fields are written only when they have a value, so absent ones
		/// keep their stored value. Only the last Assignment is returned.
		/// </summary>
		private static Assignment CopySharedActorFields(VBSCustomer customer, Row item, Assignment error)
		{
			error = item.SetStringValue(4029, string.IsNullOrEmpty(customer.Nm) ? string.Empty : customer.Nm);//JN05
			error = item.SetStringValue(4109, string.IsNullOrEmpty(customer.OrgNo) ? string.Empty : customer.OrgNo);//JN24
			error = item.SetStringValue(4039, string.IsNullOrEmpty(customer.Email) ? string.Empty : customer.Email);//JN13
			error = item.SetStringValue(4048, string.IsNullOrEmpty(customer.Title) ? string.Empty : customer.Title);//JN14
			error = item.SetStringValue(4040, string.IsNullOrEmpty(customer.Phone) ? string.Empty : customer.Phone);//JN15
			error = item.SetStringValue(4042, string.IsNullOrEmpty(customer.Mobile) ? string.Empty : customer.Mobile);//JN16
			if (customer.Gr3.HasValue)
			{
				error = item.SetIntegerValue(4114, customer.Gr3.Value);//JN29
			}
			if (customer.Gr2.HasValue)
			{
				error = item.SetIntegerValue(4113, customer.Gr2.Value);//JN30
			}
			if (customer.Gr4.HasValue)
			{
				error = item.SetIntegerValue(4115, customer.Gr4.Value);//JN31
			}

			error = item.SetStringValue(4118, string.IsNullOrEmpty(customer.Information1) ? string.Empty : customer.Information1);//JN34
			error = item.SetStringValue(4119, string.IsNullOrEmpty(customer.Information2) ? string.Empty : customer.Information2);//JN35
			error = item.SetStringValue(6085, string.IsNullOrEmpty(customer.Information7) ? string.Empty : customer.Information7);
			return error;
		}

		/// <summary>
		/// A null address is tolerated through `?.` and writes empty strings to all four delivery
		/// columns.
		/// </summary>
		private static Assignment SetDeliveryAddressFields(VBSAddress address, Row item, Assignment error)
		{
			error = item.SetStringValue(4030, string.IsNullOrEmpty(address?.Ad1) ? string.Empty : address.Ad1);//JN06
			error = item.SetStringValue(4031, string.IsNullOrEmpty(address?.Ad2) ? string.Empty : address.Ad2);//JN07

			error = item.SetStringValue(4034, string.IsNullOrEmpty(address?.PNo) ? string.Empty : address.PNo);//JN10
			error = item.SetStringValue(4035, string.IsNullOrEmpty(address?.PostalArea) ? string.Empty : address.PostalArea);//JN11
			
			return error;
		}

		/// <summary>
		/// Same handling as SetDeliveryAddressFields, but for the invoice address columns.
		/// </summary>
		private static Assignment SetInvoiceAddressFields(VBSAddress address, Row item, Assignment error)
		{
			error = item.SetStringValue(4033, string.IsNullOrEmpty(address?.Ad1) ? string.Empty : address.Ad1);//JN09
			error = item.SetStringValue(4104, string.IsNullOrEmpty(address?.Ad2) ? string.Empty : address.Ad2);//JN25
            
			error = item.SetStringValue(10561, string.IsNullOrEmpty(address?.PNo) ? string.Empty : address.PNo);//JN37
			error = item.SetStringValue(10562, string.IsNullOrEmpty(address?.PostalArea) ? string.Empty : address.PostalArea);//JN38

			return error;
		}

		/// <summary>
		/// Selects the address row by its actor number and overwrites its delivery fields with
		/// CopyDeliveryAddressFields.
		/// </summary>
		private void UpdateDeliveryAddress(long addressactorno, VBSAddress address)
		{
			RequestBuilder request = this.CreateRequest();

			RowSelection sel = this.cont.UseTable(152).SelectRow();
			sel.IntegerColumnValue(4028, addressactorno);//JN04
			Row item = sel.Row;
			CopyDeliveryAddressFields(address, item);

			var vbsresponse = request.Dispatch(this.client);

			if (!vbsresponse.AllSucceeded)
			{
				ThrowFirstError(vbsresponse);
				throw new Exception("Misslyckades att ändra leveransadress i Visma Business");
			}
		}

		/// <summary>
		/// Adds a new address row linked to `associateno` through column 4071.
		/// </summary>
		private void AddDeliveryAddress(Int64 associateno, VBSAddress address)
		{
			RequestBuilder request = this.CreateRequest();

			Row item = this.cont.UseTable(152).AddRow();

			item.SetIntegerValue(4071, associateno);
			CopyDeliveryAddressFields(address, item);

			var vbsresponse = request.Dispatch(this.client);

			if (!vbsresponse.AllSucceeded)
			{
				ThrowFirstError(vbsresponse);
				throw new Exception("Misslyckades att lägga till leveransadress i Visma Business");
			}
		}

		/// <summary>
		/// Selects the address row by actor number and deletes it in one request.
		/// </summary>
		private void RemoveDeliveryAddress(long addressactorno)
		{
			RequestBuilder request = this.CreateRequest();

			RowSelection sel = this.cont.UseTable(152).SelectRow();
			sel.IntegerColumnValue(4028, addressactorno);//JN04
			Row item = sel.Row;

			item.Delete();

			var vbsresponse = request.Dispatch(this.client);

			if (!vbsresponse.AllSucceeded)
			{
				ThrowFirstError(vbsresponse);
				throw new Exception("Misslyckades att ta bort leveransadress i Visma Business");
			}
		}

		/// <summary>
		/// Unlike SetDeliveryAddressFields, `address` is dereferenced directly and must not be
		/// null. Ad1, Ad2 and PNo are cleared when empty. PostalArea and country are written only
		/// when present, so on an update an empty postal area keeps the stored one.
		/// </summary>
		private static void CopyDeliveryAddressFields(VBSAddress address, Row item)
		{
			item.SetStringValue(4030, !String.IsNullOrEmpty(address.Ad1) ? address.Ad1 : string.Empty);//JN06
			item.SetStringValue(4031, !String.IsNullOrEmpty(address.Ad2) ? address.Ad2 : string.Empty);//JN07

			item.SetStringValue(4034, !String.IsNullOrEmpty(address.PNo) ? address.PNo : string.Empty);//JN10
			if (!String.IsNullOrEmpty(address.PostalArea))
			{
				item.SetStringValue(4035, address.PostalArea);//JN11
			}
			if (address.Ctry.HasValue)
			{
				item.SetIntegerValue(4036, address.Ctry.Value);//JN12
			}
		}

		/// <summary>
		/// Returns the ActNo of the first actor whose DelToAct points at `actorno`, or 0 when none
		/// does.
		/// </summary>
		private long GetFirstDeliveryForCustomer(long actorno)
		{
			var result = this.framework.Actors.Where(a => a.DelToAct == actorno).Select(a => a.ActNo);
			if (result.Any())
				return result.First();
			return 0;
		}

		/// <summary>
		/// Article rows set product number, quantity and unit price. Text rows set nothing of their
		/// own. Any row, including other subclasses, gets its description only when that is
		/// non-empty.
		/// </summary>
		private void CopyToOrderRows(VBSInvoice.VBSInvoiceRow row, Row orderLineRow)
		{
			if (typeof(VBSInvoice.VBSInvoiceArticleRow).IsInstanceOfType(row))
			{
				orderLineRow.SetStringValue(2959, (row as VBSInvoice.VBSInvoiceArticleRow).ProdNo);
				orderLineRow.SetDecimalValue(2968, (row as VBSInvoice.VBSInvoiceArticleRow).Quantity);
				orderLineRow.SetDecimalValue(2975, (row as VBSInvoice.VBSInvoiceArticleRow).PriceEach);
			}
			else if (typeof(VBSInvoice.VBSInvoiceTextRow).IsInstanceOfType(row))
			{
			}
			if(!String.IsNullOrEmpty(row.Descr))
				orderLineRow.SetStringValue(2961, row.Descr);

		}

		/// <summary>
		/// Selects invoice-type transactions whose RemPrDt lies in the year ending at `dt`, lower
		/// bound excluded, with an open amount above 0. Each must also have at least the configured
		/// number of reminders and an order whose group is not ENFORCE_COLLECTION_INVOICE. The join
		/// drops transactions without an order. For example, with a required count of 2, an invoice
		/// with one reminder is excluded.
		/// </summary>
		internal CancellableInvoice[] GetCancellableInvoices(DateTime dt)
		{
			var model = new { intdate = BusinessHelper.ConvertToIntDate(dt),
				lowdate = BusinessHelper.ConvertToIntDate(dt.AddYears(-1)),
				acceptedtypes = new int[] { (int)InvoiceTypes.Invoice }};
			var payments = (from x in this.framework.CustTr
					   join o in this.framework.Ord on x.OrdNo equals o.OrdNo
					   where o.Gr != Defs.ENFORCE_COLLECTION_INVOICE
						   && model.acceptedtypes.Contains(x.VoTp)
						   && x.RemPrDt <= model.intdate
					   && x.RemPrDt > model.lowdate
					   && x.RCurAm > 0
					   && x.Rems >= Properties.Settings.Default.CancelInvoiceReminderCount
					   select new { x, o }).Select(t => new CancellableInvoice()
					   {
						   InvoiceNo = t.x.VoNo,
						   CustomerNo = t.x.CustNo
					   });
			// The query runs in the database only here.
			return payments.ToArray();

		}

		/// <summary>
		/// Only creates the direct order for the invoice and logs its number.
		/// </summary>
		internal void CancelInvoice(CancellableInvoice model)
		{
			long orderno = this.CreateDirectOrder(model);
			LogController.Instance.NewMessage($"Ny direkt order {orderno}");
        }

        /// <summary>
        /// Runs report 177 on the selected order with documents returned and approval set. It logs
        /// each returned document's file name and returns column 2940 from the first row of the
        /// first projection result.
        /// </summary>
        private long PrintInvoice(long orderno)
		{
            RequestBuilder request = this.CreateRequest();

            RowSelection sel = this.cont.UseTable(127L).SelectRow();
            sel.IntegerColumnValue(2868, orderno);
            Row selected = sel.Row;
            ReportInstance cancellationreport = selected.RunReport(177);//Makulering – order
            cancellationreport.PrintDestination = PrintDestination.Document;
            cancellationreport.ReturnDocuments = true;
            cancellationreport.Approval = true;
            selected.ProjectColumns().AddColumn(2940);//A

            var vbsresponse = request.Dispatch(this.client);

            if (!vbsresponse.AllSucceeded)
            {
                ThrowFirstError(vbsresponse);
                throw new Exception("Misslyckades att frisläppa direktorder i Visma Business");
            }
            Thread.Sleep(50);

			long invoiceno = 0;
			try
			{
				// Only report results carry documents; their file names are logged and nothing
				// else is kept.
				var docfiles = vbsresponse.OperationResultDictionary.Values.Where(x => x is ReportResult).Select(x => (ReportResult)x).ToArray();
				if (docfiles.Any())
				{
					foreach (var rr in docfiles)
					{
						foreach (var doc in rr.Documents)
						{
                            LogController.Instance.NewMessage(doc.FileName);
						}

					}
				}
				var projectionResult = (ProjectionResult)vbsresponse.OperationResultDictionary.Values.Where(item => item is ProjectionResult).First();
				if (projectionResult == null)
				{
					throw new Exception("Hittade inte faktura");
				}
				// An empty row set means the order row could not be read back, and the method
				// throws.
				if (projectionResult.ResultSet.ResultRows.Count == 0)
				{
					throw new Exception("Hittade inte faktura");
				}
				invoiceno = projectionResult.ResultSet.ResultRows[0].GetInt64Value(2940);					
			}
			catch (Exception fel)
			{
				throw fel;
			}
			return invoiceno;
		}

		/// <summary>
		/// Same request as ReleaseOrder, followed by a short pause.
		/// </summary>
		private void ReleaseDirectOrder(long orderno)
		{
			RequestBuilder request = this.CreateRequest();

			RowSelection sel = this.cont.UseTable(127L).SelectRow();
			sel.IntegerColumnValue(2868, orderno);
			Row selected = sel.Row;

			selected.ExecuteProcessing(187L);//release

			var vbsresponse = request.Dispatch(this.client);

			if (!vbsresponse.AllSucceeded)
			{
				ThrowFirstError(vbsresponse);
				throw new Exception("Misslyckades att frisläppa direktorder i Visma Business");
			}
			Thread.Sleep(50);
		}

		/// <summary>
		/// Adds an order row for the invoice's customer with the invoice number as reference text.
		/// The projection returns the number the service assigns to the new order. The method ends
		/// with a two-second pause.
		/// </summary>
		private Int64 CreateDirectOrder(CancellableInvoice model)
		{
			RequestBuilder request = this.CreateRequest();

			Row row = this.cont.UseTable(127).AddRow();

			row.SetIntegerValue(2872, 2);//DOT
			row.SetOn(5735, 4098);//Vi skriver ut direkt
			row.SetIntegerValue(2874, model.CustomerNo);//JA
			// The invoice number is stored as text, for example 12345 becomes "12345".
			row.SetStringValue(2939, model.InvoiceNo.ToString());//RF
			row.SetStringValue(3691, "x");//AN Ordermakulering.
			row.ProjectColumns().AddColumn(2868);//DD

            var vbsresponse = request.Dispatch(this.client);

			if (!vbsresponse.AllSucceeded)
			{
				ThrowFirstError(vbsresponse);
				throw new Exception("Misslyckades att skapa order i Visma Business");
			}
			Thread.Sleep(50);

			long orderno = 0;
			try
			{
				// The order number is read from the first projection result in the response.
				var projectionResult = (ProjectionResult)vbsresponse.OperationResultDictionary.Values.Where(item => item is ProjectionResult).First();
				if (projectionResult == null)
				{
					throw new Exception("Hittade inte nyskapat dokument");
				}
				if (projectionResult.ResultSet.ResultRows.Count == 0)
				{
					throw new Exception("Hittade inte nyskapat dokument");
				}
				orderno = projectionResult.ResultSet.ResultRows[0].GetInt64Value(2868);
			}
			catch (Exception fel)
			{
				throw fel;
			}
            LogController.Instance.NewMessage($"Skapade order: {orderno} ");
            Thread.Sleep(2000);
            return orderno;
		}

		/// <summary>
		/// Returns line number, order number and NoInvoAb quantity for each product line of the
		/// order with nonzero NoInvoAb; an order without such lines gives an empty array.
		/// </summary>
		private InvertOrderRows[] GetLinesToInvert(long orderno)
		{
			var result =
				(from x in this.framework.OrdLn
				 where (x.OrdNo == orderno) && (x.ProdNo != String.Empty && x.NoInvoAb != 0m)
				 select new InvertOrderRows
				 {
					 LineNo = x.LnNo,
					 OrderNo = x.OrdNo,
					 Quantity = x.NoInvoAb
				 });
			return result.ToArray();
		}


		/// <summary>
		/// Returns null for empty or whitespace input and for strings that do not match yyyy-MM-dd,
		/// logging parse failures as item errors. The trim only decides emptiness; the untrimmed
		/// string is parsed, so surrounding spaces make the parse fail. A null argument throws from
		/// Trim, and the outer catch logs it and rethrows.
		/// </summary>
		private static DateTime? ConvertVendatorDate(string adate)
		{
			try
			{
				DateTime? result = null;
				if (!string.IsNullOrEmpty(adate.Trim()))
				{
					try
					{
						result = DateTime.ParseExact(adate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
					}catch(Exception err) {
						LogController.Instance.ItemError($"Misslyckades att konvertera datum: \"{adate}\"", err);
					}
				}
					
				return result;
			}
			catch (Exception err)
			{
				LogController.log.Debug("ConvertVendatorDate", err);
				throw err;
			}
		}

        /// <summary>
        /// Adds one activity row for the actor with dates, membership period, status, employee and
        /// R4 from the model. It pauses briefly after a successful dispatch and logs and rethrows
        /// any failure.
        /// </summary>
        internal void CreateActivity(PayedInvoiceActivityModel activity)
		{
			try
			{
				RequestBuilder request = this.CreateRequest();

				Row item = this.cont.UseTable(141).AddRow();

				item.SetIntegerValue(3960, activity.ActorNo);

				// The service suggests the activity number within the configured
				// ActivityRangeStart..ActivityRangeEnd interval.
				item.SuggestValueInInterval(3961, Properties.Settings.Default.ActivityRangeStart, Properties.Settings.Default.ActivityRangeEnd);

				item.SetIntegerValue(6477, activity.CustNo);

				item.SetIntegerValue(3059, activity.InvoiceDate);//E

				item.SetIntegerValue(3061, activity.PayDate);//G

				if (activity.MembershipStartDate.HasValue)
				{
					item.SetIntegerValue(3963, activity.MembershipStartDate.Value);
				}
				if (activity.MembershipEndDate.HasValue)
				{
					item.SetIntegerValue(3964, activity.MembershipEndDate.Value);
				}

				// The same status value is written to three columns.
				item.SetIntegerValue(3974, activity.Status);

				item.SetIntegerValue(6179, activity.Status);

				item.SetIntegerValue(3973, activity.Status);

				item.SetIntegerValue(12061, activity.EmployeeNo);

				item.SetStringValue(6480, "0");
				item.SetStringValue(3972, activity.Description);

				item.SetIntegerValue(4524, activity.R4);
				
				var vbsResponse = request.Dispatch(this.client);

				if (!vbsResponse.AllSucceeded)
				{
					ThrowFirstError(vbsResponse);
					throw new Exception("Misslyckades att skapa order i Visma Business");
				}
				Thread.Sleep(100);
			}
			catch (Exception err)
			{
				LogController.log.Debug("CreateActivity", err);
				throw err;
			}
		}

		/// <summary>
		/// Builds the same activity row as CreateActivity, but the number is suggested without a
		/// range and status goes to two columns. It returns column 6477 read back through a
		/// projection. On a failed dispatch only ThrowFirstError runs, so when that finds nothing
		/// to throw, the method goes on to read the projection.
		/// </summary>
		internal Int64 CreateLightMemberActivity(PayedInvoiceActivityModel activity)
		{
			try
			{
				RequestBuilder request = this.CreateRequest();

				Row item = this.cont.UseTable(141).AddRow();

				item.SetIntegerValue(3960, activity.ActorNo);

				item.SuggestValue(3961);

				item.SetIntegerValue(6477, activity.CustNo);

				item.SetIntegerValue(3059, activity.InvoiceDate);//E

				item.SetIntegerValue(3061, activity.PayDate);//G

				if (activity.MembershipStartDate.HasValue)
				{
					item.SetIntegerValue(3963, activity.MembershipStartDate.Value);
				}
				if (activity.MembershipEndDate.HasValue)
				{
					item.SetIntegerValue(3964, activity.MembershipEndDate.Value);
				}

				item.SetIntegerValue(3974, activity.Status);

				item.SetIntegerValue(6179, activity.Status);

				item.SetIntegerValue(12061, activity.EmployeeNo);

				item.SetStringValue(6480, "0");
				item.SetStringValue(3972, activity.Description);

				item.SetIntegerValue(4524, activity.R4);

				var projection = item.ProjectColumns();

				projection.AddColumn(6477);

				var vbsResponse = request.Dispatch(this.client);

				if (!vbsResponse.AllSucceeded)
				{
					ThrowFirstError(vbsResponse);
				}
				Thread.Sleep(100);
				try
				{
					var projectionResult = (ProjectionResult)vbsResponse.OperationResultDictionary.Values.Where(item1 => item1 is ProjectionResult).First();
					if (projectionResult == null)
					{
						throw new Exception("Hittade inte nyskapat dokument");
					}

					if (projectionResult.ResultSet.ResultRows.Count == 0)
					{
						throw new Exception("Hittade inte nyskapat dokument");
					}
					// GetIntegerValue yields an int, which is widened to the Int64 return type.
					return projectionResult.ResultSet.ResultRows[0].GetIntegerValue(6477);
				}
				catch (Exception err)
				{
					throw err;
				}
			}
			catch (Exception err)
			{
				LogController.log.Debug("CreateActivity", err);
				throw err;
			}
		}

		/// <summary>
		/// Keeps, in input order, the models whose order has at least one line with a product whose
		/// Gr3 is 1. Models with OrderNo 0 are logged and skipped. One database query runs per
		/// remaining model.
		/// </summary>
		internal PayedInvoiceActivityModel[] GetInvoicesThatContainsMembershipArticle(PayedInvoiceActivityModel[] allpayed)
		{
			List<PayedInvoiceActivityModel> membershipInvoices = new List<PayedInvoiceActivityModel>();
			foreach (var model in allpayed)
			{
				if (model.OrderNo == 0)
				{
					LogController.log.Debug($"Fakturanr {model.InvoiceNo} saknar ordernummer.");
					continue;
				}
                
				var result = this.framework.OrdLn.Join(this.framework.Prods, 
					o => o.ProdNo, 
					prod => prod.ProdNo, 
					(o, prod) => new { o, prod })
					.Where(x=>x.o.OrdNo == model.OrderNo)
					.Where(x=>x.prod.Gr3 == 1)
					.Select(x=>x.o.OrdNo)
					.Any();
				if (result)
				{
					membershipInvoices.Add(model);
				}
			}
			return membershipInvoices.ToArray();
		}

		/// <summary>
		/// Builds one activity model per payment of the given invoice, taking manual, automatic and
		/// empty voucher types. The invoice date comes from the order's LstInvDt, and the status
		/// from the first actor's Gr3 for the order's customer, or 2 when none exists. Membership
		/// dates come from order Inf4 and Inf5. A missing order, invoice or actor number throws and
		/// aborts the whole call.
		/// </summary>
		internal PayedInvoiceActivityModel[] GetSinglePayedInvoices(string invoiceno)
		{
			try
			{
				List<PayedInvoiceActivityModel> result = new List<PayedInvoiceActivityModel>();

                var payments = GetPaymentForInvoice(invoiceno, 
					(int)InvoiceTypes.ManualPayment,
					(int)InvoiceTypes.AutomaticPayment,
					(int)InvoiceTypes.Empty);

				PayedInvoiceHelper helper = new PayedInvoiceHelper();
				foreach (var payedinvoice in payments)
				{
					if (payedinvoice.Order == null)
					{
						throw new Exception("Ingen orderdata");
					}
					if (payedinvoice.Invoice == null)
					{
						throw new Exception("Ingen faktura");
					}

					PayedInvoiceActivityModel model = new PayedInvoiceActivityModel(payedinvoice);
					model.InvoiceDate = payedinvoice.Order.LstInvDt  ;
					var actRow = this.framework.Actors.Where(x =>  x.CustNo == payedinvoice.Order.CustNo).Select(x => x.Gr3);
					if (actRow.Any())
						model.Status = actRow.First();
					else
						model.Status = 2;

					DateTime? dt = ConvertVendatorDate(payedinvoice.Order.Inf4);
					if (dt != null)
						model.MembershipStartDate = BusinessHelper.ConvertToIntDate(dt.Value);
					dt = ConvertVendatorDate(payedinvoice.Order.Inf5);
					if (dt != null)
						model.MembershipEndDate = BusinessHelper.ConvertToIntDate(dt.Value);
					
					long? actorno = GetCustomerActNo(payedinvoice.Order.CustNo);
					if (actorno == null)
					{
						throw new Exception("Inget aktörsnummer för kund: " + payedinvoice.Order.CustNo.ToString());
					}
					model.ActorNo = actorno.Value;
					result.Add(model);
				}

				return result.ToArray();
			}
			catch (Exception err)
			{
				LogController.log.Debug("GetPayedInvoices", err);
				throw err;
			}
		}
	}
}
