using System;
using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// Runs operations: the context of one run, with its input item, its current output row and
	/// the receiver of the rows it emits. Runs started from it share its items (_query, _connection).
	/// </summary>
	internal class ScriptRunner : IScriptContext
	{
		private AttributeItem input;
		private OpenAttributeItem row = new OpenAttributeItem();
		private SharedItems items;
		private IRowReceiver rows;
		private SearchLanguageService service;
		protected internal string statusMessage;

		public ScriptRunner(AttributeItem input, SharedItems items, IRowReceiver rows)
		{
			this.input = input;
			this.items = items;
			this.rows = rows;
			service = new SearchLanguageService(items);
		}

		public string GetInput(string name)
		{
			return input.GetValue(name);
		}

		public string GetInputAt(string name, int i)
		{
			return input.GetValueAt(name, i);
		}

		public int GetInputCount(string name)
		{
			return input.CountValues(name);
		}

		public void SetOutput(string name, string value)
		{
			row.SetValue(name, value);
		}

		public void EmitRow()
		{
			OpenAttributeItem emitted = row;
			row = new OpenAttributeItem();
			rows.ReceiveRow(emitted);
		}

		// emits the row and keeps the message as the run's status
		public void EmitRowWithMessage(string message, object data)
		{
			statusMessage = message;
			EmitRow();
		}

		public AttributeItem GetInputs()
		{
			return input;
		}

		public AttributeItem NewItem()
		{
			return new OpenAttributeItem();
		}

		public AttributeItem GetCurrentRow()
		{
			return row;
		}

		public object GetService(string name)
		{
			return name == "language.service" ? service : null;
		}

		public SharedItems GetSharedItems()
		{
			return items;
		}

		// runs op with the given input; each row it emits goes to receiver
		public void RunOperation(IQBOperation op, AttributeItem input, IRowReceiver receiver)
		{
			op.Run(new ScriptRunner(input, items, receiver));
		}

		// runs op with the given input and returns its rows
		public AttributeItem[] RunOperationForRows(IQBOperation op, AttributeItem input)
		{
			RowCollector collector = new RowCollector();
			RunOperation(op, input, collector);
			return collector.rows.ToArray();
		}

		// runs op with the given input; its rows are this run's rows
		public void RunOperationInline(IQBOperation op, AttributeItem input)
		{
			RunOperation(op, input, rows);
		}

		private sealed class RowCollector : IRowReceiver
		{
			public List<AttributeItem> rows = new List<AttributeItem>();

			public void ReceiveRow(AttributeItem row)
			{
				rows.Add(row);
			}
		}
	}
}
