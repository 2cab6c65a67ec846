using System;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// The execution routine for Events.
  /// </summary>
  internal class XvE : qA, Xf {

    protected internal string[] multiValueKeys = new string[] { "remindersoverridesmethod", "remindersoverridesminutes", "recurrence", "attendeesemail", "attendeesdisplayname" };
    protected internal string[] multiValueNames = new string[] { "ReminderOverrideMethods", "ReminderOverrideMinutes", "Recurrences", "AttendeesEmails", "AttendeesDisplayNames" };
    protected internal string[] gadgetKeys = new string[] { "gadgettype", "gadgettitle", "gadgetlink", "gadgeticonlink", "gadgetwidth", "gadgetheight", "gadgetdisplay", "gadgetpreferenceskey", "gadgetpreferencesvalue" };
    protected internal string[] gadgetNames = new string[] { "GadgetType", "GadgetTitle", "GadgetLink", "GadgetIconLink", "GadgetWidth", "GadgetHeight", "GadgetDisplay", "GadgetPreferencesKey", "GadgetPreferencesValue" };
    protected internal string[] attendeeKeys = new string[] { "attendeesemail", "attendeesdisplayname", "attendeesorganizer", "attendeesself", "attendeesresource", "attendeesoptional", "attendeesresponsestatus", "attendeescomment", "attendeesadditionalguests" };
    protected internal string[] attendeeNames = new string[] { "AttendeesEmail", "AttendeesDisplayName", "AttendeesOrganizer", "AttendeesSelf", "AttendeesResource", "AttendeesOptional", "AttendeesResponseStatus", "AttendeesComment", "AttendeesAdditionalGuests" };
    protected internal string[] dateFields = new string[] { "Start", "End", "OriginalStartTime" };     
    protected internal ru service;
    protected internal string actionToken;
    protected internal int maxItems = 0;
    protected internal int rowIndex = 0;
    protected internal qA operation;
    protected internal string calendarId;

    /// <summary>
    /// Returns the metadata.
    /// </summary>
    /// <returns>MetaData in a string.</returns>
    public string M() {
        Yf sb = new Yf();
           sb.kj("<rsb:info                     desc='Perform an operation on calendar events.'>");
           sb.kj("<input name='*'               desc='Inputs may vary for various operations.' />");
           sb.kj("<output name='id'             desc='Id of the returned entity.' />");
           sb.kj("<output name='*'              desc='Entities may be returned with many values.' />");
           sb.kj("</rsb:info>");
        return sb.ToString();
    }

    /// <summary>
    /// Executes the requested operation on calendar events.
    /// </summary>
    /// <param name="request">The language service object.</param>
    public void N(ru request) {
        this.actionToken = "";  //default...
        service = request;
        SM input = request.kN();
        lM.e(request.kk(), input, false);
        
        //get rsb:call.action
        string action = request.EU("action");
        XvD.C(request, input);
        XqX.D(request, input, "CalendarEvents", "maxresults", "maxitems", "timemax", "timemin", "updatedmin", "query", "orderby");
        maxItems = lM.mG(input.kq("MaxItems"));

        //GET PAGETOKEN and STARTINDEX token.
        if (!lM.ml(input.kq("rows@next"))) {
            string nexttoken = input.kq("rows@next");
            if (nexttoken.Contains(":")) {
                int idx = nexttoken.LastIndexOf(":");
                input.kN("pagetoken", YY.y(nexttoken, 0, idx));
                rowIndex = lM.mG(YY.Q(nexttoken, idx + 1));
            }
        }

        //guaranteed we have the calendarId
        if (lM.ml(input.kq("CalendarId"))) { 
            if (lM.ml(input.kq("email"))) {
                throw XAD.I("CalendarEventsException", "You must either specify the Email in the connection string or the calendar Id in the WHERE clause to query calendar events.");
            }        
            string calId = input.kq("email");
            if (!calId.Contains("@")) {
                calId += "@gmail.com";
            }
            input.kN("CalendarId", calId);
            calendarId = calId;
        }
        else {
            calendarId = input.kq("CalendarId");
        }
        if ("Get".Equals(action)) {
            if (lM.ml(request.EU("Id"))) {
                actionToken = "googlecalEventList";
                operation = new XnD();

            } else {
                actionToken = "googlecalEventGet";
                operation = new XnE();
            }
        }
        else if ("Post".Equals(action)) {
            actionToken = "googlecalEventInsert";
            operation = new XnT();
        }
        else if ("Merge".Equals(action)) {
            if (lM.ml(request.EU("Id"))) {
                throw XAD.I("CalendarEventsException", "You must specify the Id (event Id) of the event you want to update.");
            }

            Hk languageService = (Hk)request.Ec("language.service");
            SM filt = languageService.Ek("_where");
            if (!lM.ml(filt.kq("calendarId"))) {
                input.kN("CalendarId", filt.kq("CalendarId"));
            }
            actionToken = "googlecalEventUpdate";
            operation = new Xnr();
        }        
        else if ("Delete".Equals(action)) {
            if (lM.ml(request.EU("Id"))) {
                throw XAD.I("CalendarEventsException", "You must specify the Id (event Id) of the event you want to delete.");
            }

            Hk languageService = (Hk)request.Ec("language.service");
            SM filt = languageService.Ek("_where");
            if (!lM.ml(filt.kq("calendarId"))) {
                input.kN("CalendarId", filt.kq("CalendarId"));
            }
            actionToken = "googlecalEventDelete";
            operation = new Xnn();
        }
        else {
            throw XAD.I("CalendarEventsException", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }
        
        //turns dates into full ISO8601 Timestamps if possible
        FormatDates(input, dateFields);
        ApplyAllDay(input, dateFields);
        
        //make sure reminder methods and minutes have the same number of items
        if (input.kq("ReminderOverrideMethods") != null &&
            input.kq("ReminderOverrideMinutes") != null
            && lM.J(input.kq("ReminderOverrideMethods"), true, ";").Length != lM.J(input.kq("ReminderOverrideMinutes"), true, ";").Length) {
                throw XAD.I("CalendarEventsException", "You must specify the same number of ReminderMethods and ReminderMinutes.");
        }

        XvW.H(input, multiValueKeys, multiValueNames);
        XvW.R(request, input, gadgetKeys, gadgetNames, "GadgetAggregate");
        XvW.R(request, input, attendeeKeys, attendeeNames, "AttendeesAggregate");
        //encode the search query
        if (!lM.ml(input.kq("query"))) {
            string encodedQueryString = lM.mC(input.kq("query"));
            input.kN("query", encodedQueryString);
        }
        //execute the request
        request.a(operation, input, this);
    }

    public void E(SM item) {
        NormalizeDates(item, dateFields);
        XvW.g(item, gadgetKeys, gadgetNames, "GadgetAggregate");
        XvW.g(item, attendeeKeys, attendeeNames, "AttendeesAggregate");
        //build arrays
        XvW.r(item, multiValueKeys, multiValueNames);
        item.kN("CalendarId", calendarId);
        //now check # rows if = maxrows, then go to rows@next
        rowIndex++; //rows instead of index.
        bool doApportioning = rowIndex > maxItems && maxItems != 0;
        if (!doApportioning) { //more to go
            if (!(lM.ml(item.kq("nextpagetoken")) || (rowIndex >= maxItems && maxItems != 0))) {
                item.kN("rows@next", item.kq("nextpagetoken") + ":" + rowIndex);
            }
            service.kX(); //loop.  So another page will be retrieved
        }
    }

    private void NormalizeDates(SM item, string[] fields) {
        lG dt = new lG();
        bool aday = false;
        foreach (string field in fields) {
            if (!lM.ml(item.kq(field + "date"))) {
                dt = lG.t(item.kq(field + "date"));
                item.kN(field + "DateTime", dt.ToString());
                aday = true;
            }
            else if (!lM.ml(item.kq(field + "datetime"))) {
                dt = lG.t(item.kq(field + "datetime"));
                item.kN(field + "DateTime", dt.ToString());
                aday = false;
            }
        }
        
        //handle AllDayEvent
        if (lM.ml(item.kq("AllDayEvent"))) {
            item.kN("AllDayEvent", aday ? "TRUE" : "FALSE");
        }
    }

    private void FormatDates(SM item, string[] fields) {
        foreach (string field in fields) {
            if (!lM.ml(item.kq(field + "DateTime"))) {
                lG date = lG.Q(item.kq(field + "DateTime"), false, true);
                item.kN(field + "DateTime", date.Et(""));
            }
            else if (!lM.ml(item.kq(field + "Date"))) {
                lG date = lG.Q(item.kq(field + "Date"), false, true);
                item.kN(field + "Date", date.Et("yyyy-MM-dd"));
            }
        }
    }

    private void ApplyAllDay(SM item, string[] fields) {
        
        bool aday = true;
        if (!lM.ml(item.kq("AllDayEvent"))) {
            aday = lM.C(item.kq("AllDayEvent"), false); //let it override..
        }
        foreach (string field in fields) {
            if (!lM.ml(item.kq(field + "DateTime")) && !item.kq(field + "DateTime").Contains("T00:00:00")) { //any one of them false makes it none..
                aday = false;
            }
        }
        if (aday) {
            //for each variable
            foreach (string field in fields) {
                if (!lM.ml(item.kq(field + "DateTime"))) {
                    string datetime = item.kq(field + "DateTime");
                    item.kN(field + "Date", YY.y(datetime, 0, datetime.IndexOf("T")));
                    item.kN(field + "DateTime", null);
                }
            }
        }
    }

  }
}
