// Stands in for the Visma Business host (VBS Services Host) and its company database, which can't be had:
// the tables live in memory for the whole process, one list of rows per Visma table number.
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Visma.BusinessServices.Wrapper;

namespace Visma.BusinessServices.Client
{
	/// <summary>
	/// The data of the stand-in host. Tests seed and read rows through Table, and make every operation on
	/// a table fail through RefusedTables.
	/// </summary>
	public static class VismaBusinessHost
	{
		private static readonly object sync = new object();
		private static readonly Dictionary<long, List<Dictionary<long, object>>> tables = new Dictionary<long, List<Dictionary<long, object>>>();

		/// <summary>
		/// Table number to message: every operation on such a table fails with the message.
		/// </summary>
		public static readonly Dictionary<long, string> RefusedTables = new Dictionary<long, string>();

		/// <summary>
		/// The company name the host reports, from the appSettings key "VismaBusinessStub.CompanyName".
		/// </summary>
		public static string CompanyName { get; } = ConfigurationManager.AppSettings["VismaBusinessStub.CompanyName"];

		/// <summary>
		/// The rows of a table; each row maps column numbers to values (long, decimal or string).
		/// </summary>
		public static List<Dictionary<long, object>> Table(long tableNo)
		{
			lock (sync)
			{
				List<Dictionary<long, object>> rows;
				if (!tables.TryGetValue(tableNo, out rows))
					tables[tableNo] = rows = new List<Dictionary<long, object>>();
				return rows;
			}
		}

		/// <summary>
		/// Empties every table and lifts every refusal.
		/// </summary>
		public static void Clear()
		{
			lock (sync)
			{
				foreach (var rows in tables.Values)
					rows.Clear();
				RefusedTables.Clear();
			}
		}

		/// <summary>
		/// Carries out a request's operations in order. After a failure the rest are not carried out and
		/// the tables are put back as they were, so a request takes effect whole or not at all.
		/// </summary>
		internal static ResponseReader Execute(IEnumerable<Operation> operations)
		{
			var response = new ResponseReader();
			lock (sync)
			{
				var saved = tables.ToDictionary(t => t.Key, t => t.Value.Select(r => new Dictionary<long, object>(r)).ToList());
				bool failed = false;
				foreach (var operation in operations)
				{
					OperationResult result;
					string refusal;
					if (failed)
						result = OperationResult.Failed("Utfördes inte: en tidigare operation i begäran misslyckades", false);
					else if (RefusedTables.TryGetValue(operation.TableNo, out refusal))
						result = OperationResult.Failed(refusal, true);
					else
					{
						try
						{
							result = operation.Apply(Table(operation.TableNo)) ?? new OperationResult();
						}
						catch (OperationFailedException e)
						{
							result = OperationResult.Failed(e.Message, true);
						}
					}
					if (!result.Succeeded && !failed)
					{
						failed = true;
						response.Messages.Add(new Message(Severity.Error, result.StatusObject.ToString()));
					}
					result.OperationNo = operation.No;
					response.OperationDictionary[operation.No] = operation.Text;
					response.OperationResultDictionary[operation.No] = result;
				}
				if (failed)
				{
					foreach (var table in tables)
					{
						table.Value.Clear();
						List<Dictionary<long, object>> rows;
						if (saved.TryGetValue(table.Key, out rows))
							table.Value.AddRange(rows);
					}
				}
			}
			return response;
		}

		internal static bool TryInteger(object value, out long number)
		{
			switch (value)
			{
				case long l: number = l; return true;
				case int i: number = i; return true;
				case short s: number = s; return true;
				case byte b: number = b; return true;
				default: number = 0; return false;
			}
		}

		/// <summary>
		/// The number after the highest one the column holds between from and to, or from when it holds none.
		/// </summary>
		internal static long NextFree(List<Dictionary<long, object>> rows, long column, long from, long to)
		{
			long next = from;
			foreach (var row in rows)
			{
				object value;
				long number;
				if (row.TryGetValue(column, out value) && TryInteger(value, out number) && number >= from && number <= to && number >= next)
					next = number + 1;
			}
			if (next > to || next < from)
				throw new OperationFailedException($"Inget ledigt nummer i kolumn {column} mellan {from} och {to}");
			return next;
		}
	}
}
