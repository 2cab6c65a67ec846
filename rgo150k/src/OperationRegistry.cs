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
		private static Dictionary<string, Func<IOperation>> operations = new Dictionary<string, Func<IOperation>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "AdGroupUpdate", () => new AdGroupUpdate() },
			{ "AdGroupDelete", () => new AdGroupDelete() },
			{ "AdGroupCriterionUpdate", () => new AdGroupCriterionUpdate() },
			{ "CampaignCreate", () => new CampaignCreate() },
			{ "CampaignDelete", () => new CampaignDelete() },
			{ "CampaignCriterionCreate", () => new CampaignCriterionCreate() },
			{ "CampaignCriterionUpdate", () => new CampaignCriterionUpdate() },
			{ "CampaignCriterionDelete", () => new CampaignCriterionDelete() },
			{ "AdGroupCreate", () => new AdGroupCreate() },
			{ "AdGroupAdCreate", () => new AdGroupAdCreate() },
			{ "AdGroupAdUpdate", () => new AdGroupAdUpdate() },
			{ "AdGroupAdDelete", () => new AdGroupAdDelete() },
			{ "AdGroupCriterionCreate", () => new AdGroupCriterionCreate() },
			{ "AdGroupCriterionDelete", () => new AdGroupCriterionDelete() },
			{ "AdGroupQuery", () => new AdGroupQuery() },
			{ "AdGroupCriterionQuery", () => new AdGroupCriterionQuery() },
			{ "CampaignCriterionQuery", () => new CampaignCriterionQuery() },
			{ "AdGroupAdQuery", () => new AdGroupAdQuery() },
			{ "ListResources", () => new ListResources() },
			{ "DownloadFile", () => new DownloadFile() },
			{ "UploadFile", () => new UploadFile() },
			{ "UpdateResource", () => new UpdateResource() },
			{ "DeleteResource", () => new DeleteResource() },
			{ "MovetoTrash", () => new MovetoTrash() },
			{ "RestoreFromTrash", () => new RestoreFromTrash() },
			{ "ListPermissions", () => new ListPermissions() },
			{ "UpdatePermission", () => new UpdatePermission() },
			{ "DeletePermission", () => new DeletePermission() },
		};

		private static Dictionary<string, Func<IOperation>> tables = new Dictionary<string, Func<IOperation>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Calendars", () => new CalendarsTable() },
			{ "CalendarEvents", () => new CalendarEventsTable() },
			{ "ContactGroups", () => new ContactGroupsTable() },
		};

		public static bool IsOperation(string name)
		{
			return operations.ContainsKey(name);
		}

		public static bool IsTable(string name)
		{
			return tables.ContainsKey(name);
		}

		public static IOperation Find(string name)
		{
			Func<IOperation> create;
			if (operations.TryGetValue(name, out create) || tables.TryGetValue(name, out create))
			{
				return create();
			}
			throw new EngineException("No operation or table named '" + name + "' exists.");
		}

		/// <summary>
		/// The names declared by Describe()'s &lt;input&gt; or &lt;output&gt; elements, without a trailing '#'.
		/// Each element's text runs to the next '&lt;', so an unbalanced quote in a description does
		/// not spill into the next element.
		/// </summary>
		public static List<string> Declared(IOperation operation, string element)
		{
			List<string> result = new List<string>();
			foreach (Match match in Regex.Matches(operation.Describe(), "<" + element + "\\s+name\\s*=\\s*'?([^'\\s/>]+)", RegexOptions.IgnoreCase))
			{
				string name = match.Groups[1].Value.TrimEnd('#');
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
		public static void ApplyDefaults(IOperation operation, AttributeMap inputs)
		{
			foreach (Match match in Regex.Matches(operation.Describe(), "<input\\s+name\\s*=\\s*'?([^'\\s/>]+)[^<]*?\\bdefault\\s*=\\s*'([^']*)'", RegexOptions.IgnoreCase))
			{
				string name = match.Groups[1].Value.TrimEnd('#');
				if (inputs.Count(name) == 0)
				{
					inputs.Set(name, match.Groups[2].Value);
				}
			}
		}

		/// <summary>
		/// Runs the named operation or table: the inputs get the connection values they lack, then
		/// the defaults the operation declares; the language service gives the "_where" and
		/// "_connection" maps.
		/// </summary>
		public static List<AttributeMap> Run(string name, AttributeMap inputs, LanguageService language)
		{
			IOperation operation = Find(name);
			ValueHelpers.AddConnectionValues(inputs, language.GetMap("_connection"));
			ApplyDefaults(operation, inputs);
			List<AttributeMap> rows = new List<AttributeMap>();
			Dictionary<string, object> context = new Dictionary<string, object>();
			context["language.service"] = language;
			context["operation"] = operation;
			operation.Run(new ScriptItem(inputs, context, rows.Add));
			// A table's last row may name where the next page starts ("rows@next"): it runs again from there.
			for (string next = null; IsTable(name) && rows.Count > 0 && !ValueHelpers.IsEmpty(rows[rows.Count - 1].Get("rows@next")) && rows[rows.Count - 1].Get("rows@next") != next; )
			{
				next = rows[rows.Count - 1].Get("rows@next");
				inputs.Set("rows@next", next);
				Find(name).Run(new ScriptItem(inputs, context, rows.Add));
			}
			return rows;
		}
	}
}
