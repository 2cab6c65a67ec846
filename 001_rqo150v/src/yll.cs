using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The columns of a table (query:table): one row per column (columnname, datatype,
	/// isreadonly, islist), read from the description of the operation that adds to it
	/// (qbAdd + table) or of the operation of that name; a table with neither has the columns its
	/// statement gives, each a writable string.
	/// </summary>
	internal class yll : Dk
	{
		private static readonly Regex field = new Regex("<(input|output)\\s+name\\s*=\\s*['\"]?([^'\"\\s/>]+)", RegexOptions.IgnoreCase);
		private List<string> seen = new List<string>();

		public void K(lF a)
		{
			string table = a.sw("query:table");
			Dk op;
			try
			{
				op = QBEntityBase.operations.k("qbAdd" + table);
			}
			catch (Hk)
			{
				try
				{
					op = QBEntityBase.operations.k(table);
				}
				catch (Hk)
				{
					// a table without an operation of its own: the columns the statement gives it (_query's column#)
					tu query = ((WS)a.sL("language.service")).sd("_query");
					for (int i = 0; i < query.ds("column"); i++)
					{
						b(a, query.db("column", i), true, false);
					}
					return;
				}
			}
			foreach (Match m in field.Matches(op.o()))
			{
				b(a, m.Groups[2].Value.TrimEnd('#'), m.Groups[1].Value.ToLower() == "input", m.Groups[2].Value.EndsWith("#"));
			}
		}

		// a column: a string, writable when it is an input
		private void b(lF a, string name, bool input, bool list)
		{
			if (name == "*" || seen.Contains(name.ToLower()))
			{
				return;
			}
			seen.Add(name.ToLower());
			a.su("columnname", name);
			a.su("datatype", "string");
			a.su("isreadonly", input ? "false" : "true");
			a.su("islist", list ? "true" : "false");
			a.dx();
		}

		public string o()
		{
			return "<rsb:info desc='The columns of a table.'><input name='query:table' desc='The table.' required='true'/><output name='columnname'/><output name='datatype'/><output name='isreadonly'/><output name='islist'/></rsb:info>";
		}
	}
}
