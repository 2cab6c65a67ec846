// Stand-in: the Calendar v3 part of the stand-in Google server: calendars, the user's calendar
// list and the events of each calendar, with paging (maxResults/pageToken) and the list filters.
// The signed-in user's primary calendar, whose id is the user's email, exists from the start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GoogleServices
{
    public sealed class CalendarService
    {
        private static readonly string[] CalendarFields = { "summary", "description", "location", "timeZone" };
        private static readonly string[] ListFields = { "colorId", "hidden", "selected", "summaryOverride", "defaultReminders" };
        private static readonly string[] Booleans = { "hidden", "selected", "primary", "useDefault", "optional", "organizer", "self", "resource" };
        private static readonly string[] Numbers = { "minutes", "additionalGuests", "width", "height" };

        private readonly object sync = new object();
        private readonly string baseUrl;
        private readonly Dictionary<string, JObject> calendars = new Dictionary<string, JObject>();
        private readonly List<JObject> calendarList = new List<JObject>();
        private readonly Dictionary<string, List<JObject>> events = new Dictionary<string, List<JObject>>();
        private int counter;

        public CalendarService(string baseUrl, string email)
        {
            this.baseUrl = baseUrl;
            JObject primary = new JObject { ["kind"] = "calendar#calendar", ["id"] = email, ["summary"] = email, ["timeZone"] = "UTC" };
            Touch(primary);
            calendars[email] = primary;
            events[email] = new List<JObject>();
            calendarList.Add(new JObject { ["id"] = email, ["accessRole"] = "owner", ["primary"] = true, ["selected"] = true, ["hidden"] = false, ["defaultReminders"] = new JArray() });
        }

        public bool Handle(Exchange x)
        {
            if (!x.Path.StartsWith("/calendar/v3/"))
            {
                return false;
            }
            string[] parts = x.Path.Substring("/calendar/v3/".Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            lock (sync)
            {
                if (parts.Length >= 3 && parts[0] == "users" && parts[1] == "me" && parts[2] == "calendarList")
                {
                    return CalendarList(x, parts.Skip(3).ToArray());
                }
                if (parts.Length >= 1 && parts[0] == "calendars")
                {
                    if (parts.Length >= 3 && parts[2] == "events")
                    {
                        return Events(x, parts[1], parts.Skip(3).ToArray());
                    }
                    return Calendars(x, parts.Skip(1).ToArray());
                }
                return false;
            }
        }

        private bool Calendars(Exchange x, string[] parts)
        {
            if (parts.Length == 0 && x.Method == "POST")
            {
                JObject body = Typed(x);
                if (string.IsNullOrEmpty((string)body["summary"]))
                {
                    x.Error(400, "Missing title.");
                    return true;
                }
                JObject calendar = new JObject { ["kind"] = "calendar#calendar", ["id"] = "cal" + (++counter) + "@group.calendar.google.com" };
                Copy(body, calendar, CalendarFields);
                calendar["timeZone"] = calendar["timeZone"] ?? "UTC";
                Touch(calendar);
                calendars[(string)calendar["id"]] = calendar;
                events[(string)calendar["id"]] = new List<JObject>();
                calendarList.Add(new JObject { ["id"] = calendar["id"], ["accessRole"] = "owner", ["selected"] = true, ["hidden"] = false, ["defaultReminders"] = new JArray() });
                x.Reply(200, calendar);
                return true;
            }
            JObject found;
            if (parts.Length != 1 || !calendars.TryGetValue(parts[0], out found))
            {
                return NotFound(x, parts.Length == 1);
            }
            switch (x.Method)
            {
                case "GET":
                    x.Reply(200, found);
                    return true;
                case "PUT":
                case "PATCH":
                    JObject body = Typed(x);
                    if (x.Method == "PUT")
                    {
                        foreach (string field in CalendarFields)
                        {
                            found.Remove(field);
                        }
                    }
                    Copy(body, found, CalendarFields);
                    Touch(found);
                    x.Reply(200, found);
                    return true;
                case "DELETE":
                    calendars.Remove(parts[0]);
                    events.Remove(parts[0]);
                    calendarList.RemoveAll(entry => (string)entry["id"] == parts[0]);
                    x.Reply(204, null);
                    return true;
            }
            return false;
        }

        private bool CalendarList(Exchange x, string[] parts)
        {
            if (parts.Length == 0)
            {
                if (x.Method == "GET")
                {
                    bool showHidden = string.Equals(x.Query("showHidden"), "true", StringComparison.OrdinalIgnoreCase);
                    Page(x, "calendar#calendarList", calendarList.Where(entry => showHidden || !(bool)entry["hidden"]).Select(Describe).ToList(), 100);
                    return true;
                }
                if (x.Method != "POST")
                {
                    return false;
                }
                JObject body = Typed(x);
                string id = (string)body["id"];
                if (id == null || !calendars.ContainsKey(id))
                {
                    x.Error(404, "Not Found");
                    return true;
                }
                JObject entry = calendarList.FirstOrDefault(e => (string)e["id"] == id);
                if (entry == null)
                {
                    entry = new JObject { ["id"] = id, ["accessRole"] = "reader", ["selected"] = true, ["hidden"] = false, ["defaultReminders"] = new JArray() };
                    calendarList.Add(entry);
                }
                Copy(body, entry, ListFields);
                x.Reply(200, Describe(entry));
                return true;
            }
            JObject found = parts.Length == 1 ? calendarList.FirstOrDefault(e => (string)e["id"] == parts[0]) : null;
            if (found == null)
            {
                return NotFound(x, parts.Length == 1);
            }
            switch (x.Method)
            {
                case "GET":
                    x.Reply(200, Describe(found));
                    return true;
                case "PUT":
                case "PATCH":
                    Copy(Typed(x), found, ListFields);
                    x.Reply(200, Describe(found));
                    return true;
                case "DELETE":
                    calendarList.Remove(found);
                    x.Reply(204, null);
                    return true;
            }
            return false;
        }

        private bool Events(Exchange x, string calendarId, string[] parts)
        {
            List<JObject> list;
            if (!events.TryGetValue(calendarId, out list))
            {
                return NotFound(x, true);
            }
            if (parts.Length == 0)
            {
                if (x.Method == "GET")
                {
                    List(x, list);
                    return true;
                }
                if (x.Method != "POST")
                {
                    return false;
                }
                JObject created = new JObject { ["kind"] = "calendar#event", ["id"] = "evt" + (++counter), ["status"] = "confirmed", ["created"] = Now() };
                created["htmlLink"] = baseUrl + "/calendar/event?eid=" + created["id"];
                created["iCalUID"] = created["id"] + "@google.com";
                if (Save(x, created, Typed(x)))
                {
                    list.Add(created);
                }
                return true;
            }
            JObject found = parts.Length == 1 ? list.FirstOrDefault(e => (string)e["id"] == parts[0]) : null;
            if (found == null)
            {
                return NotFound(x, parts.Length == 1);
            }
            switch (x.Method)
            {
                case "GET":
                    x.Reply(200, found);
                    return true;
                case "PUT":
                case "PATCH":
                    JObject changed = (JObject)found.DeepClone();
                    JObject body = Typed(x);
                    if (x.Method == "PUT")
                    {
                        foreach (JProperty field in found.Properties().Where(p => !new[] { "kind", "id", "created", "htmlLink", "iCalUID", "etag", "updated" }.Contains(p.Name)).ToList())
                        {
                            changed.Remove(field.Name);
                        }
                    }
                    if (Save(x, changed, body))
                    {
                        list[list.IndexOf(found)] = changed;
                    }
                    return true;
                case "DELETE":
                    list.Remove(found);
                    x.Reply(204, null);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the body to the event when its times make a range; replies with the event or
        /// the refusal.
        /// </summary>
        private bool Save(Exchange x, JObject target, JObject body)
        {
            foreach (JProperty field in body.Properties().Where(p => p.Name != "id" && p.Name != "kind"))
            {
                target[field.Name] = field.Value;
            }
            DateTimeOffset? start = Time(target["start"]), end = Time(target["end"]);
            if (start == null || end == null)
            {
                x.Error(400, start == null ? "Missing start time." : "Missing end time.");
                return false;
            }
            if (end < start)
            {
                x.Error(400, "The specified time range is empty.");
                return false;
            }
            Touch(target);
            x.Reply(200, target);
            return true;
        }

        /// <summary>
        /// Lists a calendar's events: timeMin and timeMax keep those overlapping the range,
        /// updatedMin those changed since, q those whose text holds it; orderBy startTime or updated.
        /// </summary>
        private void List(Exchange x, List<JObject> list)
        {
            IEnumerable<JObject> items = list;
            DateTimeOffset? timeMin = Parse(x.Query("timeMin")), timeMax = Parse(x.Query("timeMax")), updatedMin = Parse(x.Query("updatedMin"));
            if (timeMin != null)
            {
                items = items.Where(e => Time(e["end"]) > timeMin);
            }
            if (timeMax != null)
            {
                items = items.Where(e => Time(e["start"]) < timeMax);
            }
            if (updatedMin != null)
            {
                items = items.Where(e => Parse((string)e["updated"]) >= updatedMin);
            }
            string q = x.Query("q");
            if (!string.IsNullOrEmpty(q))
            {
                items = items.Where(e => new[] { "summary", "description", "location" }.Any(f => ((string)e[f] ?? "").IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            if (x.Query("orderBy") == "startTime")
            {
                // The real API accepts orderBy=startTime only together with singleEvents=true and
                // answers 400 otherwise; this stub orders without that check.
                items = items.OrderBy(e => Time(e["start"]));
            }
            else if (x.Query("orderBy") == "updated")
            {
                items = items.OrderBy(e => (string)e["updated"], StringComparer.Ordinal);
            }
            Page(x, "calendar#events", items.ToList(), 250);
        }

        private void Page(Exchange x, string kind, List<JObject> items, int max)
        {
            int start = 0;
            if (x.Query("pageToken") != null && (!x.Query("pageToken").StartsWith("page") || !int.TryParse(x.Query("pageToken").Substring(4), out start)))
            {
                x.Error(400, "Invalid page token.");
                return;
            }
            // Any maxResults of 1 or more is used here as given; the real API never returns more
            // than 250 calendar list entries or 2500 events per page.
            if (x.Query("maxResults") != null && (!int.TryParse(x.Query("maxResults"), out max) || max < 1))
            {
                x.Error(400, "Invalid maxResults.");
                return;
            }
            JObject reply = new JObject { ["kind"] = kind, ["items"] = new JArray(items.Skip(start).Take(max)) };
            if (start + max < items.Count)
            {
                reply["nextPageToken"] = "page" + (start + max);
            }
            x.Reply(200, reply);
        }

        /// <summary>
        /// A calendar list entry with the fields of its calendar.
        /// </summary>
        private JObject Describe(JObject entry)
        {
            JObject described = new JObject { ["kind"] = "calendar#calendarListEntry" };
            Copy(calendars[(string)entry["id"]], described, CalendarFields);
            described.Merge(entry);
            described["etag"] = calendars[(string)entry["id"]]["etag"];
            return described;
        }

        private bool NotFound(Exchange x, bool named)
        {
            if (named)
            {
                x.Error(404, "Not Found");
            }
            return named;
        }

        private static void Copy(JObject source, JObject target, string[] fields)
        {
            foreach (string field in fields)
            {
                if (source[field] != null)
                {
                    target[field] = source[field].DeepClone();
                }
            }
        }

        private void Touch(JObject item)
        {
            item["updated"] = Now();
            item["etag"] = "\"" + (++counter) + "\"";
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The start of a time object: its dateTime, or its date at midnight UTC.
        /// </summary>
        private static DateTimeOffset? Time(JToken time)
        {
            return time == null ? null : Parse((string)time["dateTime"] ?? (string)time["date"]);
        }

        private static DateTimeOffset? Parse(string text)
        {
            DateTimeOffset value;
            return DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out value) ? value : (DateTimeOffset?)null;
        }

        /// <summary>
        /// The body, its times kept as sent, with the booleans and numbers it sends as text turned
        /// into JSON values.
        /// </summary>
        private static JObject Typed(Exchange x)
        {
            string text = Encoding.UTF8.GetString(x.Body).Trim();
            JObject body = text.Length == 0 ? new JObject() : (JObject)JToken.ReadFrom(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None });
            foreach (JValue value in body.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String && v.Parent is JProperty).ToList())
            {
                string name = ((JProperty)value.Parent).Name, given = (string)value;
                bool flag;
                int number;
                if (Booleans.Contains(name) && bool.TryParse(given, out flag))
                {
                    value.Value = flag;
                }
                else if (Numbers.Contains(name) && int.TryParse(given, out number))
                {
                    value.Value = number;
                }
            }
            return body;
        }
    }
}
