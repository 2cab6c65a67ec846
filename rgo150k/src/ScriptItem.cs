using System;
using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// The item an operation runs on: its inputs (GetInputs), the output row being built (GetRow), the rows
	/// it emits (EmitRow) and the context objects of the run (GetContext), such as "language.service".
	/// </summary>
	internal class ScriptItem
	{
		private AttributeMap input;
		private AttributeMap row = new AttributeMap();
		private Dictionary<string, object> context;
		private Action<AttributeMap> emit;

		protected internal ScriptItem(AttributeMap input, Dictionary<string, object> context, Action<AttributeMap> emit)
		{
			this.input = input;
			this.context = context;
			this.emit = emit;
		}

		public string GetInput(string name)
		{
			return input.Get(name);
		}

		public int GetInputCount(string name)
		{
			return input.Count(name);
		}

		public string GetInputAt(string name, int index)
		{
			return input.GetAt(name, index);
		}

		public void SetOutput(string name, string value)
		{
			row.Set(name, value);
		}

		/// <summary>
		/// Emits the current row and starts a new one.
		/// </summary>
		public void EmitRow()
		{
			AttributeMap done = row;
			row = new AttributeMap();
			emit(done);
		}

		public AttributeMap GetInputs()
		{
			return input;
		}

		public AttributeMap GetRow()
		{
			return row;
		}

		public AttributeMap NewMap()
		{
			return new AttributeMap();
		}

		public object GetContext(string name)
		{
			object value;
			context.TryGetValue(name, out value);
			return value;
		}

		/// <summary>
		/// Runs a nested operation on the given inputs; each row it emits becomes this item's
		/// current row and is handed to the callback, which emits it with EmitRow() or drops it.
		/// </summary>
		public void RunNested(IOperation operation, AttributeMap inputs, IRowCallback callback)
		{
			OperationRegistry.ApplyDefaults(operation, inputs);
			ScriptItem nested = new ScriptItem(inputs, context, delegate(AttributeMap emitted)
			{
				row = emitted;
				callback.OnRow(emitted);
			});
			operation.Run(nested);
		}
	}
}
