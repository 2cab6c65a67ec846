using System;
using System.Collections.Generic;

namespace rqo150v
{
	/// <summary>
	/// The temporary tables of a run, which hold the rows of a bulk statement: each is an item of
	/// the run by the table's name, a column to a name with one value per row.
	/// </summary>
	internal class TempTables
	{
		internal enum StatementKind
		{
			Single,
			Bulk
		}

		private SharedItems items;

		public TempTables(IScriptContext context)
		{
			items = ((ScriptRunner)context).GetSharedItems();
		}

		// a statement whose rows are in a temporary table is a bulk one
		public static StatementKind GetStatementKind(AttributeItem query)
		{
			return InputHelper.IsEmpty(query.GetValue("TempSelectTable")) ? StatementKind.Single : StatementKind.Bulk;
		}

		public AttributeItem[] GetRows(string name)
		{
			OpenAttributeItem table = items.GetItem(name);
			List<AttributeItem> rows = new List<AttributeItem>();
			foreach (string column in table.GetNames())
			{
				for (int i = 0; i < table.CountValues(column); i++)
				{
					if (rows.Count == i)
					{
						rows.Add(new OpenAttributeItem());
					}
					rows[i].SetValue(column, table.GetValueAt(column, i));
				}
			}
			return rows.ToArray();
		}

		public void Clear(string name)
		{
			OpenAttributeItem table = items.GetItem(name);
			foreach (string column in table.GetNames())
			{
				table.Remove(column);
			}
		}
	}
}
