namespace rgo150k
{
	/// <summary>
	/// Base of the calendar operations (Calendar*): each runs one Calendar v3 request through the JSON
	/// service JsonService of a client JsonClient, taking the inputs the Calendars and CalendarEvents tables hand
	/// it and giving one row per entry. A field is a pair (column, JSON member); a member
	/// "parent/child" lies in an object.
	/// </summary>
	internal abstract class CalendarOperation : IOperation
	{
		/// <summary>
		/// Each row is { column, JSON member }. A member "a/b" means member b of object a; only one
		/// level of nesting is read or written.
		/// </summary>
		protected internal static readonly string[,] CalendarFields = new string[,] { { "Summary", "summary" }, { "Description", "description" }, { "Location", "location" }, { "Timezone", "timeZone" } };
		protected internal static readonly string[,] ListFields = new string[,] { { "ColorId", "colorId" }, { "Hidden", "hidden" }, { "Selected", "selected" }, { "SummaryOverride", "summaryOverride" } };
		protected internal static readonly string[,] ListOutputs = new string[,] { { "Id", "id" }, { "Summary", "summary" }, { "Description", "description" }, { "Location", "location" }, { "Timezone", "timeZone" }, { "SummaryOverride", "summaryOverride" }, { "ColorId", "colorId" }, { "BackgroundColor", "backgroundColor" }, { "ForegroundColor", "foregroundColor" }, { "Hidden", "hidden" }, { "Selected", "selected" }, { "AccessRole", "accessRole" }, { "Primary", "primary" }, { "ETag", "etag" } };
		/// <summary>
		/// Reminder, override and attendee columns are indexed ("name#n") and map to members of
		/// each array object.
		/// </summary>
		protected internal static readonly string[,] ReminderFields = new string[,] { { "remindersmethod", "method" }, { "remindersminutes", "minutes" } };

		protected internal static readonly string[,] EventFields = new string[,] {
			{ "Summary", "summary" }, { "Description", "description" }, { "Location", "location" }, { "Status", "status" }, { "Visibility", "visibility" }, { "Transparency", "transparency" }, { "ColorId", "colorId" },
			{ "StartDate", "start/date" }, { "StartDateTime", "start/dateTime" }, { "StartTimeZone", "start/timeZone" }, { "EndDate", "end/date" }, { "EndDateTime", "end/dateTime" }, { "EndTimeZone", "end/timeZone" },
			{ "OriginalStartTimeDate", "originalStartTime/date" }, { "OriginalStartTimeDateTime", "originalStartTime/dateTime" },
			{ "gadgettype", "gadget/type" }, { "gadgettitle", "gadget/title" }, { "gadgetlink", "gadget/link" }, { "gadgeticonlink", "gadget/iconLink" }, { "gadgetwidth", "gadget/width" }, { "gadgetheight", "gadget/height" }, { "gadgetdisplay", "gadget/display" } };
		protected internal static readonly string[,] EventOutputs = new string[,] { { "Id", "id" }, { "HtmlLink", "htmlLink" }, { "Created", "created" }, { "Updated", "updated" }, { "ETag", "etag" }, { "ICalUID", "iCalUID" }, { "RecurringEventId", "recurringEventId" }, { "OrganizerEmail", "organizer/email" }, { "CreatorEmail", "creator/email" } };
		protected internal static readonly string[,] AttendeeFields = new string[,] { { "attendeesemail", "email" }, { "attendeesdisplayname", "displayName" }, { "attendeesorganizer", "organizer" }, { "attendeesself", "self" }, { "attendeesresource", "resource" }, { "attendeesoptional", "optional" }, { "attendeesresponsestatus", "responseStatus" }, { "attendeescomment", "comment" }, { "attendeesadditionalguests", "additionalGuests" } };
		protected internal static readonly string[,] OverrideFields = new string[,] { { "remindersoverridesmethod", "method" }, { "remindersoverridesminutes", "minutes" } };

		public abstract string Describe();

		public abstract void Run(ScriptItem item);

		/// <summary>
		/// The JSON service of a new client, signed in with the item's access token, on the URL
		/// DriveClient.BaseUrl + "/calendar/v3" + path.
		/// </summary>
		protected internal static JsonService Connect(ScriptItem item, string path)
		{
			// The access token is required and sent as a Bearer authorization header.
			string token = item.GetInput("authtoken");
			if (ValueHelpers.IsEmpty(token))
			{
				throw DriveMessages.Error("Google Calendar Exception", "You must supply the OAuthAccessToken.");
			}
			JsonClient client = new JsonClient(null, null);
			// The default service is registered on the client before it is configured and
			// returned.
			client.services.Add(client.defaultService);
			client.SetAuthorization("Bearer " + token);
			// The timeout defaults to 60 when Timeout is absent or unparsable.
			client.SetTimeout(ValueHelpers.ToIntOrDefault(item.GetInput("Timeout"), 60));
			client.defaultService.SetBaseUrl(DriveClient.BaseUrl + "/calendar/v3" + path);
			return client.defaultService;
		}

		/// <summary>
		/// The path of the item's calendar, e.g. "/calendars/a%40b.c".
		/// </summary>
		protected internal static string Calendar(ScriptItem item)
		{
			if (ValueHelpers.IsEmpty(item.GetInput("CalendarId")))
			{
				throw TableErrors.Create("CalendarEventsException", "You must specify the CalendarId.");
			}
			// The Id is URL-encoded so '@' and other reserved characters survive in the path.
			return "/calendars/" + ValueHelpers.UrlEncode(item.GetInput("CalendarId"));
		}

		protected internal static string Id(ScriptItem item, string table)
		{
			if (ValueHelpers.IsEmpty(item.GetInput("Id")))
			{
				throw TableErrors.Create(table + "Exception", "You must specify the Id.");
			}
			return item.GetInput("Id");
		}

		/// <summary>
		/// Clears the entry of the service and writes the fields the inputs give into it.
		/// </summary>
		protected internal static void Write(JsonService service, AttributeMap input, string[,] fields)
		{
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				string value = input.Get(fields[i, 0]);
				// Only null skips a field; an empty string is still written.
				if (value == null)
				{
					continue;
				}
				// Segments past the second are ignored.
				string[] path = fields[i, 1].Split('/');
				if (path.Length == 1)
				{
					service.SetValue(path[0], value, true);
				}
				else
				{
					service.SetValue(path[0], path[1], value, true);
				}
			}
		}

		protected internal static void Read(JsonService service, ScriptItem item, string[,] fields)
		{
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				string[] path = fields[i, 1].Split('/');
				string value = path.Length == 1 ? service.GetValue(path[0]) : service.GetValue(path[0], path[1]);
				// Empty values give no output column.
				if (!ValueHelpers.IsEmpty(value))
				{
					item.SetOutput(fields[i, 0], value);
				}
			}
		}

		/// <summary>
		/// Replaces the array with one object per index of the inputs' indexed values.
		/// </summary>
		protected internal static void WriteList(JsonElement list, AttributeMap input, string[,] fields)
		{
			list.SetKind(1);
			list.ClearChildren();
			int count = 0;
			// The array gets as many objects as the longest column. For example, 3 emails and 1
			// display name give 3 objects, the last two without displayName.
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				count = System.Math.Max(count, input.Count(fields[i, 0]));
			}
			for (int row = 0; row < count; row++)
			{
				JsonElement entry = new JsonElement();
				entry.SetKind(2);
				for (int i = 0; i < fields.GetLength(0); i++)
				{
					// Empty values are left out of the object rather than written as empty
					// members.
					if (!ValueHelpers.IsEmpty(input.GetAt(fields[i, 0], row)))
					{
						entry.AddChild(fields[i, 1], input.GetAt(fields[i, 0], row));
					}
				}
				list.AddChild(entry);
			}
		}

		/// <summary>
		/// Gives each object of the array as the index-th value of the fields' columns.
		/// </summary>
		protected internal static void ReadList(JsonElement list, ScriptItem item, string[,] fields)
		{
			// A null list gives no values.
			for (int row = 0; list != null && row < list.GetChildCount(); row++)
			{
				JsonElement entry = list.GetChild(row);
				for (int member = 0; member < entry.GetChildCount(); member++)
				{
					for (int i = 0; i < fields.GetLength(0); i++)
					{
						// Member names match exactly, with case.
						if (entry.GetChild(member).GetName() == fields[i, 1])
						{
							// The array position becomes the value index of the column.
							item.GetRow().SetAt(fields[i, 0], entry.GetChild(member).GetValue(), row);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the list fields of a calendar list entry and, when given, its default reminders.
		/// </summary>
		protected internal static void WriteListEntry(JsonService service, AttributeMap input)
		{
			Write(service, input, ListFields);
			// Reminders are replaced only when remindersmethod has values; remindersminutes alone
			// is ignored.
			if (input.Count("remindersmethod") > 0)
			{
				WriteList(service.FindElement("defaultReminders", true), input, ReminderFields);
			}
		}

		protected internal static void EmitListEntry(JsonService service, ScriptItem item)
		{
			Read(service, item, ListOutputs);
			// A missing defaultReminders element gives no reminder columns.
			ReadList(service.FindElement("defaultReminders"), item, ReminderFields);
			item.EmitRow();
		}

		protected internal static void EmitCalendar(JsonService service, ScriptItem item)
		{
			// Id and ETag are read on their own because CalendarFields holds neither.
			item.SetOutput("Id", service.GetValue("id"));
			Read(service, item, CalendarFields);
			item.SetOutput("ETag", service.GetValue("etag"));
			item.EmitRow();
		}

		/// <summary>
		/// Writes an event: its fields, recurrence, attendees, reminder overrides and gadget preferences.
		/// </summary>
		protected internal static void WriteEvent(JsonService service, AttributeMap input)
		{
			Write(service, input, EventFields);
			// A given recurrence replaces the whole array, one rule string per value.
			if (input.Count("recurrence") > 0)
			{
				JsonElement list = service.FindElement("recurrence", true);
				list.SetKind(1);
				list.ClearChildren();
				for (int i = 0; i < input.Count("recurrence"); i++)
				{
					JsonElement rule = new JsonElement();
					rule.SetValue(input.GetAt("recurrence", i));
					list.AddChild(rule);
				}
			}
			// Attendees are written only when at least one email is given.
			if (input.Count("attendeesemail") > 0)
			{
				WriteList(service.FindElement("attendees", true), input, AttendeeFields);
			}
			if (input.Count("remindersoverridesmethod") > 0)
			{
				// useDefault is set first, so the reminders object exists for FindElement on the
				// next line.
				service.SetValue("reminders", "useDefault", "false", true);
				WriteList(service.FindChild(service.FindElement("reminders"), "overrides", true), input, OverrideFields);
			}
			if (input.Count("gadgetpreferenceskey") > 0)
			{
				JsonElement preferences = service.FindChild(service.FindElement("gadget", true), "preferences", true);
				preferences.SetKind(2);
				preferences.ClearChildren();
				// Keys and values pair by index; a key without a value gets null.
				for (int i = 0; i < input.Count("gadgetpreferenceskey"); i++)
				{
					preferences.AddChild(input.GetAt("gadgetpreferenceskey", i), input.GetAt("gadgetpreferencesvalue", i));
				}
			}
		}

		protected internal static void EmitEvent(JsonService service, ScriptItem item)
		{
			// EventOutputs holds the service-assigned members, and EventFields the writable ones.
			Read(service, item, EventOutputs);
			Read(service, item, EventFields);
			JsonElement recurrence = service.FindElement("recurrence");
			for (int i = 0; recurrence != null && i < recurrence.GetChildCount(); i++)
			{
				item.GetRow().SetAt("recurrence", recurrence.GetChild(i).GetValue(), i);
			}
			ReadList(service.FindElement("attendees"), item, AttendeeFields);
			ReadList(service.FindChild(service.FindElement("reminders"), "overrides"), item, OverrideFields);
			JsonElement preferences = service.FindChild(service.FindElement("gadget"), "preferences");
			// Preference names become the key column and their values the value column, both at
			// the same index.
			for (int i = 0; preferences != null && i < preferences.GetChildCount(); i++)
			{
				item.GetRow().SetAt("gadgetpreferenceskey", preferences.GetChild(i).GetName(), i);
				item.GetRow().SetAt("gadgetpreferencesvalue", preferences.GetChild(i).GetValue(), i);
			}
			item.EmitRow();
		}

		/// <summary>
		/// One row per entry of the page listed; the last one carries the token of the next page.
		/// </summary>
		protected internal static void EmitPage(JsonService service, ScriptItem item, bool events)
		{
			for (int i = 0; i < service.GetEntryCount(); i++)
			{
				// Each entry is selected before reading, since the read helpers work on the
				// current entry.
				service.SelectEntry(i, false);
				// Only the last row of the page carries the next token, and only when the service
				// gave one.
				if (i == service.GetEntryCount() - 1 && !ValueHelpers.IsEmpty(service.GetNextPageToken()))
				{
					item.SetOutput("nextpagetoken", service.GetNextPageToken());
				}
				if (events)
				{
					EmitEvent(service, item);
				}
				else
				{
					EmitListEntry(service, item);
				}
			}
		}

		/// <summary>
		/// The query parameter name=value when the input has a value.
		/// </summary>
		protected internal static void Parameter(ObjectList parameters, string name, string value)
		{
			// Empty values add no parameter, so the service defaults apply.
			if (!ValueHelpers.IsEmpty(value))
			{
				QueryParameter parameter = new QueryParameter();
				parameter.SetName(name);
				parameter.SetValue(value);
				parameters.Add(parameter);
			}
		}
	}
}
