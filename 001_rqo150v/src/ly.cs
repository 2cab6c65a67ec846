using System;
using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// Runs operations: the context of one run, with its input item, its current output row and
	/// the receiver of the rows it emits. Runs started from it share its items (_query, _connection).
	/// </summary>
	internal class ly : lF
	{
		private tu input;
		private tE row = new tE();
		private tk items;
		private Fj rows;
		private WX service;
		protected internal string bm;

		public ly(tu input, tk items, Fj rows)
		{
			this.input = input;
			this.items = items;
			this.rows = rows;
			service = new WX(items);
		}

		public string sw(string name)
		{
			return input.dv(name);
		}

		public string sq(string name, int i)
		{
			return input.db(name, i);
		}

		public int sC(string name)
		{
			return input.ds(name);
		}

		public void su(string name, string value)
		{
			row.dK(name, value);
		}

		public void dx()
		{
			tE r = row;
			row = new tE();
			rows.s(r);
		}

		// emits the row and keeps the message as the run's status
		public void sP(string message, object data)
		{
			bm = message;
			dx();
		}

		public tu dd()
		{
			return input;
		}

		public tu dK()
		{
			return new tE();
		}

		public tu dN()
		{
			return row;
		}

		public object sL(string name)
		{
			return name == "language.service" ? service : null;
		}

		public tk Q()
		{
			return items;
		}

		// runs op with the given input; each row it emits goes to cb
		public void r(Dk op, tu input, Fj cb)
		{
			op.K(new ly(input, items, cb));
		}

		// runs op with the given input and returns its rows
		public tu[] so(Dk op, tu input)
		{
			a c = new a();
			r(op, input, c);
			return c.b.ToArray();
		}

		// runs op with the given input; its rows are this run's rows
		public void sr(Dk op, tu input)
		{
			r(op, input, rows);
		}

		private sealed class a : Fj
		{
			public List<tu> b = new List<tu>();

			public void s(tu row)
			{
				b.Add(row);
			}
		}
	}
}
