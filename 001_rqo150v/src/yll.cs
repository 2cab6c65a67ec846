using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The columns of a table (query:table): one row per column (columnname, datatype,
	/// isreadonly, islist), read from the description of the operation that adds to it
	/// (qbAdd + table) or of the operation of that name.
	/// </summary>
	internal class yll : Dk
	{
		private static readonly Regex field = new Regex("<(input|output)\\s+name\\s*=\\s*['\"]?([^'\"\\s/>]+)", RegexOptions.IgnoreCase);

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
				op = QBEntityBase.operations.k(table);
			}
			List<string> seen = new List<string>();
			foreach (Match m in field.Matches(op.o()))
			{
				string name = m.Groups[2].Value.TrimEnd('#');
				bool list = m.Groups[2].Value.EndsWith("#");
				bool input = m.Groups[1].Value.ToLower() == "input";
				if (name == "*" || seen.Contains(name.ToLower()))
				{
					continue;
				}
				seen.Add(name.ToLower());
				a.su("columnname", name);
				a.su("datatype", "string");
				a.su("isreadonly", input ? "false" : "true");
				a.su("islist", list ? "true" : "false");
				a.dx();
			}
		}

		public string o()
		{
			return "<rsb:info desc='The columns of a table.'><input name='query:table' desc='The table.' required='true'/><output name='columnname'/><output name='datatype'/><output name='isreadonly'/><output name='islist'/></rsb:info>";
		}
	}
}
