using System;
using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// The temporary tables of a run, which hold the rows of a bulk statement: each is an item of
	/// the run by the table's name, a column to a name with one value per row.
	/// </summary>
	internal class uy
	{
		internal enum aa
		{
			Single,
			Bulk
		}

		private tk items;

		public uy(lF a)
		{
			items = ((ly)a).Q();
		}

		// a statement whose rows are in a temporary table is a bulk one
		public static aa F(tu query)
		{
			return Hu.Fo(query.dv("TempSelectTable")) ? aa.Single : aa.Bulk;
		}

		public tu[] t(string name)
		{
			tE table = items.a(name);
			List<tu> rows = new List<tu>();
			foreach (string column in table.dq())
			{
				for (int i = 0; i < table.ds(column); i++)
				{
					if (rows.Count == i)
					{
						rows.Add(new tE());
					}
					rows[i].dK(column, table.db(column, i));
				}
			}
			return rows.ToArray();
		}

		public void G(string name)
		{
			tE table = items.a(name);
			foreach (string column in table.dq())
			{
				table.dN(column);
			}
		}
	}
}
