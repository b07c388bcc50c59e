// Stands in for the response side of the Visma Business Services client (Visma.BusinessServices.Wrapper):
// the result of each operation of a dispatched request, with the messages of the ones that failed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Visma.BusinessServices.Wrapper
{
	public enum Severity
	{
		Error
	}

	public class Message
	{
		internal Message(Severity severity, string text)
		{
			Severity = severity;
			Text = text;
		}

		public Severity Severity { get; }

		public string Text { get; }
	}

	public class RowError
	{
		internal RowError(object statusObject, List<Message> messages)
		{
			StatusObject = statusObject;
			Messages = messages;
		}

		public object StatusObject { get; }

		public List<Message> Messages { get; }
	}

	public class OperationResult
	{
		private readonly List<RowError> rowErrors = new List<RowError>();

		public int OperationNo { get; internal set; }

		public bool Succeeded { get; private set; } = true;

		public object StatusObject { get; private set; } = "OK";

		public IEnumerable<RowError> GetRowsWithErrors()
		{
			return rowErrors;
		}

		public override string ToString()
		{
			return $"Operation {OperationNo}: {StatusObject}";
		}

		/// <summary>
		/// A failed operation; with rowError the message is also given as the error of its row.
		/// </summary>
		internal static OperationResult Failed(string message, bool rowError)
		{
			var result = new OperationResult { Succeeded = false, StatusObject = message };
			if (rowError)
				result.rowErrors.Add(new RowError(message, new List<Message> { new Message(Severity.Error, message) }));
			return result;
		}
	}

	public class ProjectionResult : OperationResult
	{
		internal ProjectionResult(ResultSet resultSet)
		{
			ResultSet = resultSet;
		}

		public ResultSet ResultSet { get; }
	}

	public class ResultSet
	{
		internal ResultSet(List<ResultRow> resultRows)
		{
			ResultRows = resultRows;
		}

		public List<ResultRow> ResultRows { get; }
	}

	public class ResultRow
	{
		private readonly Dictionary<long, object> values;

		internal ResultRow(Dictionary<long, object> values)
		{
			this.values = values;
		}

		public long GetInt64Value(long column)
		{
			return Convert.ToInt64(values[column]);
		}

		public int GetIntegerValue(long column)
		{
			return Convert.ToInt32(values[column]);
		}
	}

	public class ReportResult : OperationResult
	{
		internal ReportResult(List<Document> documents)
		{
			Documents = documents;
		}

		public List<Document> Documents { get; }
	}

	public class Document
	{
		internal Document(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }
	}

	public class ResponseReader
	{
		public bool AllSucceeded => OperationResultDictionary.Values.All(r => r.Succeeded);

		public List<Message> Messages { get; } = new List<Message>();

		/// <summary>
		/// Operation number to a description of the operation.
		/// </summary>
		public Dictionary<int, string> OperationDictionary { get; } = new Dictionary<int, string>();

		public Dictionary<int, OperationResult> OperationResultDictionary { get; } = new Dictionary<int, OperationResult>();

		public IEnumerable<OperationResult> GetOperationsWithErrors()
		{
			return OperationResultDictionary.Values.Where(r => !r.Succeeded).OrderBy(r => r.OperationNo);
		}
	}
}
