using System;
using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// The item an operation runs on: its inputs (kk), the output row being built (kl), the rows
	/// it emits (kX) and the context objects of the run (Ec), such as "language.service".
	/// </summary>
	internal class ru
	{
		private SM input;
		private SM row = new SM();
		private Dictionary<string, object> context;
		private Action<SM> emit;

		protected internal ru(SM input, Dictionary<string, object> context, Action<SM> emit)
		{
			this.input = input;
			this.context = context;
			this.emit = emit;
		}

		public string EU(string name)
		{
			return input.kq(name);
		}

		public int ED(string name)
		{
			return input.kE(name);
		}

		public string Eb(string name, int index)
		{
			return input.ko(name, index);
		}

		public void Ej(string name, string value)
		{
			row.kN(name, value);
		}

		/// <summary>
		/// Emits the current row and starts a new one.
		/// </summary>
		public void kX()
		{
			SM done = row;
			row = new SM();
			emit(done);
		}

		public SM kk()
		{
			return input;
		}

		public SM kl()
		{
			return row;
		}

		public SM kN()
		{
			return new SM();
		}

		public object Ec(string name)
		{
			object value;
			context.TryGetValue(name, out value);
			return value;
		}

		/// <summary>
		/// Runs a nested operation on the given inputs; each row it emits becomes this item's
		/// current row and is handed to the callback, which emits it with kX() or drops it.
		/// </summary>
		public void a(qA operation, SM inputs, Xf callback)
		{
			OperationRegistry.ApplyDefaults(operation, inputs);
			ru nested = new ru(inputs, context, delegate(SM emitted)
			{
				row = emitted;
				callback.E(emitted);
			});
			operation.N(nested);
		}
	}
}
