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
	internal class yll : IQBOperation
	{
		private static readonly Regex field = new Regex("<(input|output)\\s+name\\s*=\\s*['\"]?([^'\"\\s/>]+)", RegexOptions.IgnoreCase);
		private List<string> seen = new List<string>();

		public void Run(IScriptContext context)
		{
			string table = context.GetInput("query:table");
			IQBOperation op;
			try
			{
				op = QBEntityBase.operations.CreateOperation("qbAdd" + table);
			}
			catch (QBOperationException)
			{
				try
				{
					op = QBEntityBase.operations.CreateOperation(table);
				}
				catch (QBOperationException)
				{
					// a table without an operation of its own: the columns the statement gives it (_query's column#)
					AttributeItem query = ((ScriptLanguageService)context.GetService("language.service")).GetItem("_query");
					for (int i = 0; i < query.CountValues("column"); i++)
					{
						EmitColumn(context, query.GetValueAt("column", i), true, false);
					}
					return;
				}
			}
			foreach (Match match in field.Matches(op.GetDescription()))
			{
				EmitColumn(context, match.Groups[2].Value.TrimEnd('#'), match.Groups[1].Value.ToLower() == "input", match.Groups[2].Value.EndsWith("#"));
			}
		}

		// a column: a string, writable when it is an input
		private void EmitColumn(IScriptContext context, string name, bool input, bool list)
		{
			if (name == "*" || seen.Contains(name.ToLower()))
			{
				return;
			}
			seen.Add(name.ToLower());
			context.SetOutput("columnname", name);
			context.SetOutput("datatype", "string");
			context.SetOutput("isreadonly", input ? "false" : "true");
			context.SetOutput("islist", list ? "true" : "false");
			context.EmitRow();
		}

		public string GetDescription()
		{
			return "<rsb:info desc='The columns of a table.'><input name='query:table' desc='The table.' required='true'/><output name='columnname'/><output name='datatype'/><output name='isreadonly'/><output name='islist'/></rsb:info>";
		}
	}
}
