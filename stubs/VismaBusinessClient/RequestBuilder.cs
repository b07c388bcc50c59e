// Stands in for the request side of the Visma Business Services client (Visma.BusinessServices.Wrapper):
// a request collects numbered operations on table rows, and Dispatch has the host carry them out as a whole.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Visma.BusinessServices.Client;
using Visma.BusinessServices.Generic;

namespace Visma.BusinessServices.Wrapper
{
	public enum CultureId
	{
		SwedishSweden
	}

	public enum PrintDestination
	{
		Document
	}

	/// <summary>
	/// One step of a request; Apply gets the rows of its table and returns its result (null for a plain
	/// success) or throws OperationFailedException.
	/// </summary>
	internal class Operation
	{
		internal int No;
		internal long TableNo;
		internal string Text;
		internal Func<List<Dictionary<long, object>>, OperationResult> Apply;
	}

	internal class OperationFailedException : Exception
	{
		internal OperationFailedException(string message) : base(message)
		{
		}
	}

	public class RequestBuilder
	{
		internal readonly List<Operation> Operations = new List<Operation>();

		/// <summary>
		/// The number of the operation added last.
		/// </summary>
		public int LastOperationNo => Operations.Count;

		public Context AddContext()
		{
			return new Context(this);
		}

		public ResponseReader Dispatch(GenericServiceClient client)
		{
			return client.Execute(this);
		}

		internal void Add(long tableNo, string text, Func<List<Dictionary<long, object>>, OperationResult> apply)
		{
			Operations.Add(new Operation { No = Operations.Count + 1, TableNo = tableNo, Text = $"{tableNo}: {text}", Apply = apply });
		}
	}

	public class Context
	{
		private readonly RequestBuilder request;

		internal Context(RequestBuilder request)
		{
			this.request = request;
		}

		public string SiteId { get; set; }

		public int CompanyNo { get; set; }

		public CultureId CultureId { get; set; }

		public string UserName { get; set; }

		public TableHandler UseTable(long tableNo)
		{
			return new TableHandler(request, tableNo);
		}
	}

	public class TableHandler
	{
		internal readonly RequestBuilder Request;
		internal readonly long TableNo;

		internal TableHandler(RequestBuilder request, long tableNo)
		{
			Request = request;
			TableNo = tableNo;
		}

		/// <summary>
		/// A new row; it takes the values set on it.
		/// </summary>
		public Row AddRow()
		{
			var row = new Row(this);
			Request.Add(TableNo, "AddRow", rows =>
			{
				row.Target = new Dictionary<long, object>();
				rows.Add(row.Target);
				return null;
			});
			return row;
		}

		/// <summary>
		/// The first existing row whose integer columns hold the values given to the selection.
		/// </summary>
		public RowSelection SelectRow()
		{
			return new RowSelection(this);
		}
	}

	public class RowSelection
	{
		private readonly List<KeyValuePair<long, long>> criteria = new List<KeyValuePair<long, long>>();

		internal RowSelection(TableHandler table)
		{
			Row = new Row(table);
			table.Request.Add(table.TableNo, "SelectRow", rows =>
			{
				Row.Target = rows.FirstOrDefault(r => criteria.All(c => r.TryGetValue(c.Key, out object value) && VismaBusinessHost.TryInteger(value, out long number) && number == c.Value));
				if (Row.Target == null)
					throw new OperationFailedException($"Raden finns inte i tabell {table.TableNo} ({string.Join(", ", criteria.Select(c => c.Key + " = " + c.Value))})");
				return null;
			});
		}

		public Row Row { get; }

		public void IntegerColumnValue(long column, long value)
		{
			criteria.Add(new KeyValuePair<long, long>(column, value));
		}
	}

	/// <summary>
	/// Opaque handle of a value assignment.
	/// </summary>
	public class Assignment
	{
		internal Assignment()
		{
		}
	}

	public class Row
	{
		private static int reportCount;
		private readonly TableHandler table;
		internal Dictionary<long, object> Target;

		internal Row(TableHandler table)
		{
			this.table = table;
		}

		public Assignment SetIntegerValue(long column, long value)
		{
			return Set(column, "SetIntegerValue", rows => value);
		}

		public Assignment SetStringValue(long column, string value)
		{
			return Set(column, "SetStringValue", rows => value);
		}

		public Assignment SetDecimalValue(long column, decimal value)
		{
			return Set(column, "SetDecimalValue", rows => value);
		}

		/// <summary>
		/// Turns the flag bits on in the column.
		/// </summary>
		public Assignment SetOn(long column, long flag)
		{
			return Set(column, "SetOn", rows =>
			{
				object value;
				long number;
				return Target.TryGetValue(column, out value) && VismaBusinessHost.TryInteger(value, out number) ? number | flag : flag;
			});
		}

		public Assignment SuggestValue(long column)
		{
			return Set(column, "SuggestValue", rows => VismaBusinessHost.NextFree(rows, column, 1, long.MaxValue));
		}

		public Assignment SuggestValueInInterval(long column, long from, long to)
		{
			return Set(column, "SuggestValueInInterval", rows => VismaBusinessHost.NextFree(rows, column, from, to));
		}

		public void ExecuteProcessing(long processingNo)
		{
			table.Request.Add(table.TableNo, "ExecuteProcessing " + processingNo, rows => null);
		}

		/// <summary>
		/// Runs a report on the row; with ReturnDocuments it writes the row's values to a document file.
		/// </summary>
		public ReportInstance RunReport(long reportNo)
		{
			var report = new ReportInstance();
			table.Request.Add(table.TableNo, "RunReport " + reportNo, rows =>
			{
				var documents = new List<Document>();
				if (report.ReturnDocuments)
				{
					string folder = Path.Combine(Path.GetTempPath(), "VismaBusinessStub");
					Directory.CreateDirectory(folder);
					string fileName = Path.Combine(folder, $"rapport{reportNo}_{table.TableNo}_{Interlocked.Increment(ref reportCount)}.txt");
					File.WriteAllLines(fileName, new[] { $"Rapport {reportNo}" }.Concat(Target.OrderBy(c => c.Key).Select(c => c.Key + " = " + c.Value)));
					documents.Add(new Document(fileName));
				}
				return new ReportResult(documents);
			});
			return report;
		}

		/// <summary>
		/// Returns the row's values of the columns added; a column without a value gets the next free number.
		/// </summary>
		public Projection ProjectColumns()
		{
			var projection = new Projection();
			table.Request.Add(table.TableNo, "ProjectColumns", rows =>
			{
				var values = new Dictionary<long, object>();
				foreach (long column in projection.Columns)
				{
					object value;
					if (!Target.TryGetValue(column, out value))
						Target[column] = value = VismaBusinessHost.NextFree(rows, column, 1, long.MaxValue);
					values[column] = value;
				}
				return new ProjectionResult(new ResultSet(new List<ResultRow> { new ResultRow(values) }));
			});
			return projection;
		}

		public void Delete()
		{
			table.Request.Add(table.TableNo, "Delete", rows =>
			{
				rows.Remove(Target);
				return null;
			});
		}

		private Assignment Set(long column, string text, Func<List<Dictionary<long, object>>, object> value)
		{
			table.Request.Add(table.TableNo, $"{text} {column}", rows =>
			{
				Target[column] = value(rows);
				return null;
			});
			return new Assignment();
		}
	}

	public class Projection
	{
		internal readonly List<long> Columns = new List<long>();

		public void AddColumn(long column)
		{
			Columns.Add(column);
		}
	}

	public class ReportInstance
	{
		public PrintDestination PrintDestination { get; set; }

		public bool ReturnDocuments { get; set; }

		public bool Approval { get; set; }
	}
}
