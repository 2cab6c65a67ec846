using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace rgo150k
{
	/// <summary>
	/// Maps each operation (EXEC name) and table name to its class, and runs a named operation
	/// with inputs and connection values, collecting the rows it emits.
	/// </summary>
	internal static class OperationRegistry
	{
		private static Dictionary<string, Func<qA>> operations = new Dictionary<string, Func<qA>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "AdGroupUpdate", () => new AdGroupUpdate() },
			{ "AdGroupDelete", () => new AdGroupDelete() },
			{ "AdGroupCriterionUpdate", () => new AdGroupCriterionUpdate() },
			{ "CampaignCreate", () => new CampaignCreate() },
			{ "CampaignDelete", () => new CampaignDelete() },
			{ "CampaignCriterionCreate", () => new CampaignCriterionCreate() },
			{ "CampaignCriterionUpdate", () => new CampaignCriterionUpdate() },
			{ "CampaignCriterionDelete", () => new CampaignCriterionDelete() },
			{ "AdGroupCreate", () => new XEI() },
			{ "AdGroupAdCreate", () => new XES() },
			{ "AdGroupAdUpdate", () => new XEu() },
			{ "AdGroupAdDelete", () => new XEG() },
			{ "AdGroupCriterionCreate", () => new XEl() },
			{ "AdGroupCriterionDelete", () => new XEf() },
			{ "AdGroupQuery", () => new AdGroupQuery() },
			{ "AdGroupCriterionQuery", () => new AdGroupCriterionQuery() },
			{ "CampaignCriterionQuery", () => new CampaignCriterionQuery() },
			{ "AdGroupAdQuery", () => new XEp() },
			{ "ListResources", () => new XEE() },
			{ "DownloadFile", () => new XEA() },
			{ "UploadFile", () => new XEk() },
			{ "UpdateResource", () => new XEr() },
			{ "DeleteResource", () => new XEJ() },
			{ "MovetoTrash", () => new XET() },
			{ "RestoreFromTrash", () => new XED() },
			{ "ListPermissions", () => new XEn() },
			{ "UpdatePermission", () => new XEH() },
			{ "DeletePermission", () => new XEq() },
		};

		private static Dictionary<string, Func<qA>> tables = new Dictionary<string, Func<qA>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Calendars", () => new XvT() },
			{ "CalendarEvents", () => new XvE() },
			{ "ContactGroups", () => new XvH() },
		};

		public static bool IsOperation(string name)
		{
			return operations.ContainsKey(name);
		}

		public static bool IsTable(string name)
		{
			return tables.ContainsKey(name);
		}

		public static qA Find(string name)
		{
			Func<qA> create;
			if (operations.TryGetValue(name, out create) || tables.TryGetValue(name, out create))
			{
				return create();
			}
			throw new lp("No operation or table named '" + name + "' exists.");
		}

		/// <summary>
		/// The names declared by M()'s &lt;input&gt; or &lt;output&gt; elements, without a trailing '#'.
		/// Each element's text runs to the next '&lt;', so an unbalanced quote in a description does
		/// not spill into the next element.
		/// </summary>
		public static List<string> Declared(qA operation, string element)
		{
			List<string> result = new List<string>();
			foreach (Match m in Regex.Matches(operation.M(), "<" + element + "\\s+name\\s*=\\s*'?([^'\\s/>]+)", RegexOptions.IgnoreCase))
			{
				string name = m.Groups[1].Value.TrimEnd('#');
				if (name != "*" && !result.Exists(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
				{
					result.Add(name);
				}
			}
			return result;
		}

		/// <summary>
		/// Gives each input declared with default='…' that value when the inputs do not have it.
		/// </summary>
		public static void ApplyDefaults(qA operation, SM inputs)
		{
			foreach (Match m in Regex.Matches(operation.M(), "<input\\s+name\\s*=\\s*'?([^'\\s/>]+)[^<]*?\\bdefault\\s*=\\s*'([^']*)'", RegexOptions.IgnoreCase))
			{
				string name = m.Groups[1].Value.TrimEnd('#');
				if (inputs.kE(name) == 0)
				{
					inputs.kN(name, m.Groups[2].Value);
				}
			}
		}

		/// <summary>
		/// Runs the named operation or table: the inputs get the connection values they lack, then
		/// the defaults the operation declares; the language service gives the "_where" and
		/// "_connection" maps.
		/// </summary>
		public static List<SM> Run(string name, SM inputs, Hk language)
		{
			qA operation = Find(name);
			lM.ad(inputs, language.Ek("_connection"));
			ApplyDefaults(operation, inputs);
			List<SM> rows = new List<SM>();
			Dictionary<string, object> context = new Dictionary<string, object>();
			context["language.service"] = language;
			context["operation"] = operation;
			operation.N(new ru(inputs, context, rows.Add));
			// A table's last row may name where the next page starts ("rows@next"): it runs again from there.
			for (string next = null; IsTable(name) && rows.Count > 0 && !lM.ml(rows[rows.Count - 1].kq("rows@next")) && rows[rows.Count - 1].kq("rows@next") != next; )
			{
				next = rows[rows.Count - 1].kq("rows@next");
				inputs.kN("rows@next", next);
				Find(name).N(new ru(inputs, context, rows.Add));
			}
			return rows;
		}
	}
}
