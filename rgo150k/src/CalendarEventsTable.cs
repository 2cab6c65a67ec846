using System;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// The execution routine for Events.
  /// </summary>
  internal class CalendarEventsTable : IOperation, IRowCallback {

    /// <summary>
    /// Each key pairs by position with the name in the array below it; the lengths must stay equal.
    /// </summary>
    protected internal string[] multiValueKeys = new string[] { "remindersoverridesmethod", "remindersoverridesminutes", "recurrence", "attendeesemail", "attendeesdisplayname" };
    protected internal string[] multiValueNames = new string[] { "ReminderOverrideMethods", "ReminderOverrideMinutes", "Recurrences", "AttendeesEmails", "AttendeesDisplayNames" };
    protected internal string[] gadgetKeys = new string[] { "gadgettype", "gadgettitle", "gadgetlink", "gadgeticonlink", "gadgetwidth", "gadgetheight", "gadgetdisplay", "gadgetpreferenceskey", "gadgetpreferencesvalue" };
    protected internal string[] gadgetNames = new string[] { "GadgetType", "GadgetTitle", "GadgetLink", "GadgetIconLink", "GadgetWidth", "GadgetHeight", "GadgetDisplay", "GadgetPreferencesKey", "GadgetPreferencesValue" };
    protected internal string[] attendeeKeys = new string[] { "attendeesemail", "attendeesdisplayname", "attendeesorganizer", "attendeesself", "attendeesresource", "attendeesoptional", "attendeesresponsestatus", "attendeescomment", "attendeesadditionalguests" };
    protected internal string[] attendeeNames = new string[] { "AttendeesEmail", "AttendeesDisplayName", "AttendeesOrganizer", "AttendeesSelf", "AttendeesResource", "AttendeesOptional", "AttendeesResponseStatus", "AttendeesComment", "AttendeesAdditionalGuests" };
    protected internal string[] dateFields = new string[] { "Start", "End", "OriginalStartTime" };     
    protected internal ScriptItem service;
    protected internal string actionToken;
    /// <summary>
    /// maxItems 0 means no row limit. rowIndex counts the rows emitted across pages, not an index.
    /// </summary>
    protected internal int maxItems = 0;
    protected internal int rowIndex = 0;
    protected internal IOperation operation;
    protected internal string calendarId;

    /// <summary>
    /// Returns the metadata.
    /// </summary>
    /// <returns>MetaData in a string.</returns>
    public string Describe() {
        TextBuilder sb = new TextBuilder();
           sb.Append("<rsb:info                     desc='Perform an operation on calendar events.'>");
           sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
           sb.Append("<output name='id'             desc='Id of the returned entity.' />");
           sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
           sb.Append("</rsb:info>");
        return sb.ToString();
    }

    /// <summary>
    /// Executes the requested operation on calendar events.
    /// </summary>
    /// <param name="request">The language service object.</param>
    public void Run(ScriptItem request) {
        // Run fills actionToken and operation from the action, then runs that operation nested
        // with this object as the row callback.
        this.actionToken = "";  //default...
        service = request;
        AttributeMap input = request.NewMap();
        ValueHelpers.Copy(request.GetInputs(), input, false);
        
        //get rsb:call.action
        string action = request.GetInput("action");
        ConnectionValues.Append(request, input);
        // PseudoColumnInputs moves these inputs into the map used for the nested call.
        PseudoColumnInputs.MoveToInputs(request, input, "CalendarEvents", "maxresults", "maxitems", "timemax", "timemin", "updatedmin", "query", "orderby");
        maxItems = ValueHelpers.ToInt(input.Get("MaxItems"));

        //GET PAGETOKEN and STARTINDEX token.
        if (!ValueHelpers.IsEmpty(input.Get("rows@next"))) {
            // rows@next has the form "pagetoken:rowcount". The last colon splits it, so "ab:cd:25"
            // gives page token "ab:cd" and row count 25. A value without a colon is ignored and
            // counting restarts at 0.
            string nextToken = input.Get("rows@next");
            if (nextToken.Contains(":")) {
                int colonIndex = nextToken.LastIndexOf(":");
                input.Set("pagetoken", StringHelpers.Slice(nextToken, 0, colonIndex));
                rowIndex = ValueHelpers.ToInt(StringHelpers.Rest(nextToken, colonIndex + 1));
            }
        }

        //guaranteed we have the calendarId
        if (ValueHelpers.IsEmpty(input.Get("CalendarId"))) { 
            if (ValueHelpers.IsEmpty(input.Get("email"))) {
                throw TableErrors.Create("CalendarEventsException", "You must either specify the Email in the connection string or the calendar Id in the WHERE clause to query calendar events.");
            }        
            string calId = input.Get("email");
            if (!calId.Contains("@")) {
                calId += "@gmail.com";
            }
            input.Set("CalendarId", calId);
            calendarId = calId;
        }
        else {
            calendarId = input.Get("CalendarId");
        }
        // The actions compare case-sensitively: Get lists without an Id and fetches one event with
        // it; Post inserts.
        if ("Get".Equals(action)) {
            if (ValueHelpers.IsEmpty(request.GetInput("Id"))) {
                actionToken = "googlecalEventList";
                operation = new CalendarEventList();

            } else {
                actionToken = "googlecalEventGet";
                operation = new CalendarEventGet();
            }
        }
        else if ("Post".Equals(action)) {
            actionToken = "googlecalEventInsert";
            operation = new CalendarEventInsert();
        }
        else if ("Merge".Equals(action)) {
            if (ValueHelpers.IsEmpty(request.GetInput("Id"))) {
                throw TableErrors.Create("CalendarEventsException", "You must specify the Id (event Id) of the event you want to update.");
            }

            LanguageService languageService = (LanguageService)request.GetContext("language.service");
            AttributeMap filters = languageService.GetMap("_where");
            // AttributeMap lookups ignore case, so "calendarId" here finds the same filter as
            // "CalendarId" below.
            if (!ValueHelpers.IsEmpty(filters.Get("calendarId"))) {
                input.Set("CalendarId", filters.Get("CalendarId"));
            }
            actionToken = "googlecalEventUpdate";
            operation = new CalendarEventUpdate();
        }        
        else if ("Delete".Equals(action)) {
            if (ValueHelpers.IsEmpty(request.GetInput("Id"))) {
                throw TableErrors.Create("CalendarEventsException", "You must specify the Id (event Id) of the event you want to delete.");
            }

            LanguageService languageService = (LanguageService)request.GetContext("language.service");
            AttributeMap filters = languageService.GetMap("_where");
            if (!ValueHelpers.IsEmpty(filters.Get("calendarId"))) {
                input.Set("CalendarId", filters.Get("CalendarId"));
            }
            actionToken = "googlecalEventDelete";
            operation = new CalendarEventDelete();
        }
        else {
            throw TableErrors.Create("CalendarEventsException", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }
        
        //turns dates into full ISO8601 Timestamps if possible
        FormatDates(input, dateFields);
        ApplyAllDay(input, dateFields);
        
        //make sure reminder methods and minutes have the same number of items
        if (input.Get("ReminderOverrideMethods") != null &&
            input.Get("ReminderOverrideMinutes") != null
            && ValueHelpers.Split(input.Get("ReminderOverrideMethods"), true, ";").Length != ValueHelpers.Split(input.Get("ReminderOverrideMinutes"), true, ";").Length) {
                throw TableErrors.Create("CalendarEventsException", "You must specify the same number of ReminderMethods and ReminderMinutes.");
        }

        // Splitting the multi-valued columns must precede ReadAggregate and the nested call, which
        // read the indexed values.
        MultiValueColumns.Split(input, multiValueKeys, multiValueNames);
        MultiValueColumns.ReadAggregate(request, input, gadgetKeys, gadgetNames, "GadgetAggregate");
        MultiValueColumns.ReadAggregate(request, input, attendeeKeys, attendeeNames, "AttendeesAggregate");
        //encode the search query
        if (!ValueHelpers.IsEmpty(input.Get("query"))) {
            // CalendarEventList unescapes this again before building the URL.
            string encodedQueryString = ValueHelpers.UrlEncode(input.Get("query"));
            input.Set("query", encodedQueryString);
        }
        //execute the request
        request.RunNested(operation, input, this);
    }

    public void OnRow(AttributeMap item) {
        // NormalizeDates goes first so that AllDayEvent is filled from the service's date or
        // dateTime members.
        NormalizeDates(item, dateFields);
        MultiValueColumns.WriteAggregate(item, gadgetKeys, gadgetNames, "GadgetAggregate");
        MultiValueColumns.WriteAggregate(item, attendeeKeys, attendeeNames, "AttendeesAggregate");
        //build arrays
        MultiValueColumns.Join(item, multiValueKeys, multiValueNames);
        item.Set("CalendarId", calendarId);
        //now check # rows if = maxrows, then go to rows@next
        rowIndex++; //rows instead of index.
        // Rows past maxItems are dropped rather than emitted.
        bool doApportioning = rowIndex > maxItems && maxItems != 0;
        if (!doApportioning) { //more to go
            // rows@next is set only when the page has a next token and the limit is not yet
            // reached. With maxItems 10, row 10 gets no rows@next and row 11 on are dropped.
            if (!(ValueHelpers.IsEmpty(item.Get("nextpagetoken")) || (rowIndex >= maxItems && maxItems != 0))) {
                item.Set("rows@next", item.Get("nextpagetoken") + ":" + rowIndex);
            }
            // Emitting a row that carries rows@next makes the caller fetch the next page with that
            // token.
            service.EmitRow(); //loop.  So another page will be retrieved
        }
    }

    private void NormalizeDates(AttributeMap item, string[] fields) {
        CalendarDate date = new CalendarDate();
        bool allDay = false;
        foreach (string field in fields) {
            // A date member means an all-day value; either member is copied to the DateTime
            // column.
            if (!ValueHelpers.IsEmpty(item.Get(field + "date"))) {
                date = CalendarDate.FromService(item.Get(field + "date"));
                item.Set(field + "DateTime", date.ToString());
                // allDay follows the last field in Start, End, OriginalStartTime order that has a
                // value.
                allDay = true;
            }
            else if (!ValueHelpers.IsEmpty(item.Get(field + "datetime"))) {
                date = CalendarDate.FromService(item.Get(field + "datetime"));
                item.Set(field + "DateTime", date.ToString());
                allDay = false;
            }
        }
        
        //handle AllDayEvent
        if (ValueHelpers.IsEmpty(item.Get("AllDayEvent"))) {
            item.Set("AllDayEvent", allDay ? "TRUE" : "FALSE");
        }
    }

    private void FormatDates(AttributeMap item, string[] fields) {
        foreach (string field in fields) {
            // When both are given, DateTime wins and Date is left as it was.
            if (!ValueHelpers.IsEmpty(item.Get(field + "DateTime"))) {
                CalendarDate date = CalendarDate.Parse(item.Get(field + "DateTime"), false, true);
                item.Set(field + "DateTime", date.Format(""));
            }
            else if (!ValueHelpers.IsEmpty(item.Get(field + "Date"))) {
                CalendarDate date = CalendarDate.Parse(item.Get(field + "Date"), false, true);
                item.Set(field + "Date", date.Format("yyyy-MM-dd"));
            }
        }
    }

    private void ApplyAllDay(AttributeMap item, string[] fields) {
        
        // All-day is assumed unless AllDayEvent says otherwise; a false AllDayEvent is never
        // turned back on.
        bool allDay = true;
        if (!ValueHelpers.IsEmpty(item.Get("AllDayEvent"))) {
            allDay = ValueHelpers.ToBool(item.Get("AllDayEvent"), false); //let it override..
        }
        foreach (string field in fields) {
            // Any DateTime not at midnight forces a timed event, even when AllDayEvent is true.
            if (!ValueHelpers.IsEmpty(item.Get(field + "DateTime")) && !item.Get(field + "DateTime").Contains("T00:00:00")) { //any one of them false makes it none..
                allDay = false;
            }
        }
        if (allDay) {
            //for each variable
            foreach (string field in fields) {
                if (!ValueHelpers.IsEmpty(item.Get(field + "DateTime"))) {
                    string datetime = item.Get(field + "DateTime");
                    // The part before 'T' becomes the Date and the DateTime is removed, e.g.
                    // "2020-01-02T00:00:00Z" gives "2020-01-02".
                    item.Set(field + "Date", StringHelpers.Slice(datetime, 0, datetime.IndexOf("T")));
                    item.Set(field + "DateTime", null);
                }
            }
        }
    }

  }
}
