namespace rgo150k
{
	/// <summary>
	/// Base of the calendar operations (Xn*): each runs one Calendar v3 request through the JSON
	/// service XGA of a client XIb, taking the inputs the Calendars and CalendarEvents tables hand
	/// it and giving one row per entry. A field is a pair (column, JSON member); a member
	/// "parent/child" lies in an object.
	/// </summary>
	internal abstract class CalendarOperation : qA
	{
		protected internal static readonly string[,] CalendarFields = new string[,] { { "Summary", "summary" }, { "Description", "description" }, { "Location", "location" }, { "Timezone", "timeZone" } };
		protected internal static readonly string[,] ListFields = new string[,] { { "ColorId", "colorId" }, { "Hidden", "hidden" }, { "Selected", "selected" }, { "SummaryOverride", "summaryOverride" } };
		protected internal static readonly string[,] ListOutputs = new string[,] { { "Id", "id" }, { "Summary", "summary" }, { "Description", "description" }, { "Location", "location" }, { "Timezone", "timeZone" }, { "SummaryOverride", "summaryOverride" }, { "ColorId", "colorId" }, { "BackgroundColor", "backgroundColor" }, { "ForegroundColor", "foregroundColor" }, { "Hidden", "hidden" }, { "Selected", "selected" }, { "AccessRole", "accessRole" }, { "Primary", "primary" }, { "ETag", "etag" } };
		protected internal static readonly string[,] ReminderFields = new string[,] { { "remindersmethod", "method" }, { "remindersminutes", "minutes" } };

		protected internal static readonly string[,] EventFields = new string[,] {
			{ "Summary", "summary" }, { "Description", "description" }, { "Location", "location" }, { "Status", "status" }, { "Visibility", "visibility" }, { "Transparency", "transparency" }, { "ColorId", "colorId" },
			{ "StartDate", "start/date" }, { "StartDateTime", "start/dateTime" }, { "StartTimeZone", "start/timeZone" }, { "EndDate", "end/date" }, { "EndDateTime", "end/dateTime" }, { "EndTimeZone", "end/timeZone" },
			{ "OriginalStartTimeDate", "originalStartTime/date" }, { "OriginalStartTimeDateTime", "originalStartTime/dateTime" },
			{ "gadgettype", "gadget/type" }, { "gadgettitle", "gadget/title" }, { "gadgetlink", "gadget/link" }, { "gadgeticonlink", "gadget/iconLink" }, { "gadgetwidth", "gadget/width" }, { "gadgetheight", "gadget/height" }, { "gadgetdisplay", "gadget/display" } };
		protected internal static readonly string[,] EventOutputs = new string[,] { { "Id", "id" }, { "HtmlLink", "htmlLink" }, { "Created", "created" }, { "Updated", "updated" }, { "ETag", "etag" }, { "ICalUID", "iCalUID" }, { "RecurringEventId", "recurringEventId" }, { "OrganizerEmail", "organizer/email" }, { "CreatorEmail", "creator/email" } };
		protected internal static readonly string[,] AttendeeFields = new string[,] { { "attendeesemail", "email" }, { "attendeesdisplayname", "displayName" }, { "attendeesorganizer", "organizer" }, { "attendeesself", "self" }, { "attendeesresource", "resource" }, { "attendeesoptional", "optional" }, { "attendeesresponsestatus", "responseStatus" }, { "attendeescomment", "comment" }, { "attendeesadditionalguests", "additionalGuests" } };
		protected internal static readonly string[,] OverrideFields = new string[,] { { "remindersoverridesmethod", "method" }, { "remindersoverridesminutes", "minutes" } };

		public abstract string M();

		public abstract void N(ru item);

		/// <summary>
		/// The JSON service of a new client, signed in with the item's access token, on the URL
		/// XGO.BaseUrl + "/calendar/v3" + path.
		/// </summary>
		protected internal static XGA Connect(ru item, string path)
		{
			string token = item.EU("authtoken");
			if (lM.ml(token))
			{
				throw XEC.d("Google Calendar Exception", "You must supply the OAuthAccessToken.");
			}
			XIb client = new XIb(null, null);
			client.m.Add(client.T);
			client.F("Bearer " + token);
			client.Nj(lM.L(item.EU("Timeout"), 60));
			client.T.g(XGO.BaseUrl + "/calendar/v3" + path);
			return client.T;
		}

		/// <summary>
		/// The path of the item's calendar, e.g. "/calendars/a%40b.c".
		/// </summary>
		protected internal static string Calendar(ru item)
		{
			if (lM.ml(item.EU("CalendarId")))
			{
				throw XAD.I("CalendarEventsException", "You must specify the CalendarId.");
			}
			return "/calendars/" + lM.mC(item.EU("CalendarId"));
		}

		protected internal static string Id(ru item, string table)
		{
			if (lM.ml(item.EU("Id")))
			{
				throw XAD.I(table + "Exception", "You must specify the Id.");
			}
			return item.EU("Id");
		}

		/// <summary>
		/// Clears the entry of the service and writes the fields the inputs give into it.
		/// </summary>
		protected internal static void Write(XGA service, SM input, string[,] fields)
		{
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				string value = input.kq(fields[i, 0]);
				if (value == null)
				{
					continue;
				}
				string[] path = fields[i, 1].Split('/');
				if (path.Length == 1)
				{
					service.Q(path[0], value, true);
				}
				else
				{
					service.m(path[0], path[1], value, true);
				}
			}
		}

		protected internal static void Read(XGA service, ru item, string[,] fields)
		{
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				string[] path = fields[i, 1].Split('/');
				string value = path.Length == 1 ? service.ph(path[0]) : service.A(path[0], path[1]);
				if (!lM.ml(value))
				{
					item.Ej(fields[i, 0], value);
				}
			}
		}

		/// <summary>
		/// Replaces the array with one object per index of the inputs' indexed values.
		/// </summary>
		protected internal static void WriteList(XGJ list, SM input, string[,] fields)
		{
			list.B(1);
			list.Y();
			int count = 0;
			for (int i = 0; i < fields.GetLength(0); i++)
			{
				count = System.Math.Max(count, input.kE(fields[i, 0]));
			}
			for (int row = 0; row < count; row++)
			{
				XGJ entry = new XGJ();
				entry.B(2);
				for (int i = 0; i < fields.GetLength(0); i++)
				{
					if (!lM.ml(input.ko(fields[i, 0], row)))
					{
						entry.m(fields[i, 1], input.ko(fields[i, 0], row));
					}
				}
				list.I(entry);
			}
		}

		/// <summary>
		/// Gives each object of the array as the index-th value of the fields' columns.
		/// </summary>
		protected internal static void ReadList(XGJ list, ru item, string[,] fields)
		{
			for (int row = 0; list != null && row < list.Q(); row++)
			{
				XGJ entry = list.d(row);
				for (int member = 0; member < entry.Q(); member++)
				{
					for (int i = 0; i < fields.GetLength(0); i++)
					{
						if (entry.d(member).r() == fields[i, 1])
						{
							item.kl().D(fields[i, 0], entry.d(member).J(), row);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the list fields of a calendar list entry and, when given, its default reminders.
		/// </summary>
		protected internal static void WriteListEntry(XGA service, SM input)
		{
			Write(service, input, ListFields);
			if (input.kE("remindersmethod") > 0)
			{
				WriteList(service.W("defaultReminders", true), input, ReminderFields);
			}
		}

		protected internal static void EmitListEntry(XGA service, ru item)
		{
			Read(service, item, ListOutputs);
			ReadList(service.pg("defaultReminders"), item, ReminderFields);
			item.kX();
		}

		protected internal static void EmitCalendar(XGA service, ru item)
		{
			item.Ej("Id", service.ph("id"));
			Read(service, item, CalendarFields);
			item.Ej("ETag", service.ph("etag"));
			item.kX();
		}

		/// <summary>
		/// Writes an event: its fields, recurrence, attendees, reminder overrides and gadget preferences.
		/// </summary>
		protected internal static void WriteEvent(XGA service, SM input)
		{
			Write(service, input, EventFields);
			if (input.kE("recurrence") > 0)
			{
				XGJ list = service.W("recurrence", true);
				list.B(1);
				list.Y();
				for (int i = 0; i < input.kE("recurrence"); i++)
				{
					XGJ rule = new XGJ();
					rule.A(input.ko("recurrence", i));
					list.I(rule);
				}
			}
			if (input.kE("attendeesemail") > 0)
			{
				WriteList(service.W("attendees", true), input, AttendeeFields);
			}
			if (input.kE("remindersoverridesmethod") > 0)
			{
				service.m("reminders", "useDefault", "false", true);
				WriteList(service.W(service.pg("reminders"), "overrides", true), input, OverrideFields);
			}
			if (input.kE("gadgetpreferenceskey") > 0)
			{
				XGJ preferences = service.W(service.W("gadget", true), "preferences", true);
				preferences.B(2);
				preferences.Y();
				for (int i = 0; i < input.kE("gadgetpreferenceskey"); i++)
				{
					preferences.m(input.ko("gadgetpreferenceskey", i), input.ko("gadgetpreferencesvalue", i));
				}
			}
		}

		protected internal static void EmitEvent(XGA service, ru item)
		{
			Read(service, item, EventOutputs);
			Read(service, item, EventFields);
			XGJ recurrence = service.pg("recurrence");
			for (int i = 0; recurrence != null && i < recurrence.Q(); i++)
			{
				item.kl().D("recurrence", recurrence.d(i).J(), i);
			}
			ReadList(service.pg("attendees"), item, AttendeeFields);
			ReadList(service.t(service.pg("reminders"), "overrides"), item, OverrideFields);
			XGJ preferences = service.t(service.pg("gadget"), "preferences");
			for (int i = 0; preferences != null && i < preferences.Q(); i++)
			{
				item.kl().D("gadgetpreferenceskey", preferences.d(i).r(), i);
				item.kl().D("gadgetpreferencesvalue", preferences.d(i).J(), i);
			}
			item.kX();
		}

		/// <summary>
		/// One row per entry of the page listed; the last one carries the token of the next page.
		/// </summary>
		protected internal static void EmitPage(XGA service, ru item, bool events)
		{
			for (int i = 0; i < service.C(); i++)
			{
				service.lf(i, false);
				if (i == service.C() - 1 && !lM.ml(service.W()))
				{
					item.Ej("nextpagetoken", service.W());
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
		protected internal static void Parameter(XYn parameters, string name, string value)
		{
			if (!lM.ml(value))
			{
				XGk parameter = new XGk();
				parameter.g(name);
				parameter.H(value);
				parameters.Add(parameter);
			}
		}
	}
}
