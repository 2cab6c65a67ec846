using System;
using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// An item of attributes, the inputs or an output row of an operation. A name ending in '#'
	/// appends a value, "name#N" sets the N-th value (1-based); value indexes are 0-based here.
	/// </summary>
	internal class tu
	{
		protected internal ll bz = new ll();

		public string dv(string name)
		{
			return bz.g(name);
		}

		public void dK(string name, string value)
		{
			bz.d(name, value);
		}

		public int ds(string name)
		{
			return bz.Y(name);
		}

		public string db(string name, int index)
		{
			return bz.S(name, index + 1);
		}

		// copies every attribute of another item
		public void db(tu source)
		{
			bz.m(source.bz.k());
		}

		public string[] dd(string pattern)
		{
			List<string> r = new List<string>();
			foreach (string n in bz.c())
			{
				if (ll.f(n, pattern))
				{
					r.Add(n);
				}
			}
			return r.ToArray();
		}

		public string[] dq()
		{
			return bz.c();
		}

		public void dN(string name)
		{
			bz.b(name);
		}

		public void C(string name, string value, int index)
		{
			bz.e(name, value, index);
		}
	}
}
