using System;
using System.Collections.Generic;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// The execution routine for Calendars.
  /// </summary>
  internal class CalendarsTable : IOperation, IRowCallback {
                
    /// <summary>
    /// The page state of one run. rowIndex counts rows across pages because it resumes from
    /// rows@next, and a maxItems of 0 means no limit.
    /// </summary>
    protected internal ScriptItem service;
    protected internal string actionToken;
    protected internal int rowIndex = 0;
    protected internal int maxItems = 0;   
    protected internal IOperation operation;

    /// <summary>
    /// Returns the metadata.
    /// </summary>
    /// <returns>MetaData in a string.</returns>
    public string Describe() {
        TextBuilder sb = new TextBuilder();
            sb.Append("<rsb:info                     desc='Perform an operation on calendars.'>");
            sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.Append("<output name='id'             desc='Id of the returned entity.' />");
            sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.Append("</rsb:info>");

        return sb.ToString();
    }

    /// <summary>
    /// Executes the requested operation on calendars.
    /// </summary>
    /// <param name="request">The language service object.</param>
    public void Run(ScriptItem request) {
        this.actionToken = ""; //default
        service = request;
        AttributeMap input = request.NewMap();
        // Later steps set pagetoken and the split reminder fields on this copy. This copy, not the
        // request inputs, is what the nested operation receives.
        input.CopyFrom(request.GetInputs());

        String action = request.GetInput("action");
        
        ConnectionValues.Append(request, input);
        // MaxItems is read only after this call, so a value given as a pseudo column is honoured.
        PseudoColumnInputs.MoveToInputs(request, input, "Calendars", "maxresults", "maxitems", "orderby");
        this.maxItems = ValueHelpers.ToInt(input.Get("MaxItems"));
        //GET STARTINDEX token.
        if (!ValueHelpers.IsEmpty(input.Get("rows@next"))) {
            string nextToken = input.Get("rows@next");
            if (nextToken.Contains(":")) {
                int colonIndex = nextToken.LastIndexOf(":");
                input.Set("pagetoken", StringHelpers.Slice(nextToken, 0, colonIndex));
                this.rowIndex = ValueHelpers.ToInt(StringHelpers.Rest(nextToken, colonIndex + 1));
            }
        }
        if ("Get".Equals(action)) {
            
            // Only Id and ShowHidden may appear in the WHERE clause, compared case-insensitively.
            // Any other column throws before an operation is chosen.
            LanguageService languageService = (LanguageService)service.GetContext("language.service");
            AttributeMap filters = languageService.GetMap("_where");
            string[] queryKeys = filters.Names();
            foreach (string filter in queryKeys) {
                if (!filter.ToLower().Equals("id") && !filter.ToLower().Equals("showhidden")) {
                    throw TableErrors.Create("CalendarsException", "Only filtering by Id is supported for the {0} table.", "Calendars");
                }
            }
            // With an ID one list entry is read; without one, every entry is listed.
            if (!ValueHelpers.IsEmpty(request.GetInput("ID"))) {
                this.actionToken = "googlecalListGet";
                this.operation = this.operation = new CalendarListGet();
            } else {
                this.actionToken = "googlecalListList"; 
                this.operation = this.operation = new CalendarListList(); //List all..                
            }
        }
        else if ("Post".Equals(action)) {
            // With an ID the list-entry insert runs and its reminders are split. Without one a
            // calendar is created, which needs Summary and refuses reminders.
            if (!ValueHelpers.IsEmpty(request.GetInput("ID"))) {
                this.actionToken = "googlecalListInsert";
                this.operation = this.operation = new CalendarListInsert();
                SplitReminders(input);
            }
            else {
                this.actionToken = "googlecalInsert";
                this.operation = this.operation = new CalendarInsert();
                if (ValueHelpers.IsEmpty(request.GetInput("Summary"))) {
                    throw TableErrors.Create("CalendarsException", "You must specify a calendar summary (title) to create a calendar.");
                }                
                //reminder overrides don't apply when creating a new calendar.
                if (!(ValueHelpers.IsEmpty(request.GetInput("ReminderMethods")) && ValueHelpers.IsEmpty(request.GetInput("ReminderMinutes")))) {
                    throw TableErrors.Create("CalendarsException", "You cannot set reminders when creating a new calendar. Default reminders will be used.");
                }
            }            
        }
        else if ("Merge".Equals(action)) {
            if (ValueHelpers.IsEmpty(request.GetInput("ID"))) {
                throw TableErrors.Create("CalendarsException", "You must specify a calendar Id to update a calendar.");
            }
            //the calendar list entry and the calendar itself are updated through different calls.
            if (!(ValueHelpers.IsEmpty(request.GetInput("ColorId")) && ValueHelpers.IsEmpty(request.GetInput("Hidden")) && ValueHelpers.IsEmpty(request.GetInput("Selected")) && ValueHelpers.IsEmpty(request.GetInput("SummaryOverride")) && ValueHelpers.IsEmpty(request.GetInput("ReminderMethods")) && ValueHelpers.IsEmpty(request.GetInput("ReminderMinutes"))
                || ValueHelpers.IsEmpty(request.GetInput("Description")) && ValueHelpers.IsEmpty(request.GetInput("Location")) && ValueHelpers.IsEmpty(request.GetInput("Summary")) && ValueHelpers.IsEmpty(request.GetInput("Timezone")))) {
                throw TableErrors.Create("CalendarsException", "You can update only either one of the following combinations, used to perform different operations: (a) ColorId, Hidden, Selected SummaryOverride, and Reminders or (b) Description, Location, Summary, and Timezone. ");
            }
            // By this point at most one group has a value. The list-entry group is checked first.
            if (!(ValueHelpers.IsEmpty(request.GetInput("ColorId")) && ValueHelpers.IsEmpty(request.GetInput("Hidden")) && ValueHelpers.IsEmpty(request.GetInput("Selected")) && ValueHelpers.IsEmpty(request.GetInput("SummaryOverride")) && ValueHelpers.IsEmpty(request.GetInput("ReminderMethods")) && ValueHelpers.IsEmpty(request.GetInput("ReminderMinutes")))) {                
                this.actionToken = "googlecalListUpdate";
                this.operation = this.operation = new CalendarListUpdate();
                SplitReminders(input);
            } else if (!(ValueHelpers.IsEmpty(request.GetInput("Description")) && ValueHelpers.IsEmpty(request.GetInput("Location")) && ValueHelpers.IsEmpty(request.GetInput("Summary")) && ValueHelpers.IsEmpty(request.GetInput("Timezone")))) {
                this.actionToken = "googlecalUpdate";
                this.operation = this.operation = new CalendarUpdate();
            }
            
        }
        else if ("Delete".Equals(action)) {
            // Delete needs an ID and always goes through the list-entry delete.
            if (ValueHelpers.IsEmpty(request.GetInput("ID"))) {
                throw TableErrors.Create("CalendarsException", "You must specify a calendar Id to delete a calendar.");
            }            
             this.actionToken = "googlecalListDelete";
                this.operation = this.operation = new CalendarListDelete();
        }
        else {
            throw TableErrors.Create("CalendarsException", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }
        // This object is the row callback, so every row passes through OnRow before it is emitted.
        request.RunNested(operation, input, this);
    }

    /// <summary>
    /// Rows past maxItems are dropped. rows@next is set only while a nextpagetoken exists and the
    /// limit is not yet reached. With maxItems 10, the 10th row gets no rows@next and the 11th is
    /// not emitted. With maxItems 0, every row that has a nextpagetoken gets "token:rowIndex".
    /// </summary>
    public void OnRow(AttributeMap item) {
            JoinReminders(item);            
            //now check # rows if = maxrows, then go to rows@next
            rowIndex++; //rows instead of index.
            bool doApportioning = rowIndex > this.maxItems && this.maxItems != 0;
            if (!doApportioning) { //more to go
                if (!(ValueHelpers.IsEmpty(item.Get("nextpagetoken")) || (rowIndex >= this.maxItems && this.maxItems != 0))) {
                    item.Set("rows@next", item.Get("nextpagetoken") + ":" + this.rowIndex);
                }
                service.EmitRow(); //loop.  So another page will be retrieved
            }
    }
    
    /// <summary>
    /// Turns "email; popup" and "10; 30" into indexed remindersmethod and remindersminutes values 0
    /// and 1, with each part trimmed. Both inputs must be given, or neither, and both must split
    /// into the same number of parts.
    /// </summary>
    public void SplitReminders(AttributeMap item) {
        string[] remMethods, remMins;
        if (item.Get("ReminderMethods") == null && item.Get("ReminderMinutes") == null) return;

        if (item.Get("ReminderMethods") == null || item.Get("ReminderMinutes") == null) {
            throw TableErrors.Create("CalendarsException", "You must specify the same number of ReminderMethods and ReminderMinutes.");
        }
        remMethods = item.Get("ReminderMethods").Split(';');
        remMins = item.Get("ReminderMinutes").Split(';');
        if (remMins.Length != remMethods.Length) {
            throw TableErrors.Create("CalendarsException", "You must specify the same number of ReminderMethods and ReminderMinutes.");
        }

        for (int i = 0; i < remMethods.Length; i++) {
            item.SetAt("remindersmethod", remMethods[i].Trim(), i);
            item.SetAt("remindersminutes", remMins[i].Trim(), i);
           
        }
    }
    /// <summary>
    /// The inverse of SplitReminders: two entries become "email; popup" and "10; 30". Without any
    /// reminder entries, the fields are left as they are.
    /// </summary>
    private void JoinReminders(AttributeMap item) {
            int reminderCount = item.Count("RemindersMethod");
            if (reminderCount == 0) return;
            string remMethods = "", remMins = "";
            for (int i = 0; i < reminderCount; i++) {
                if (remMethods.Length > 0) {
                    remMethods += "; ";
                }
                if (remMins.Length > 0) {
                    remMins += "; ";
                }
                remMethods += item.GetAt("remindersmethod", i);
                remMins += item.GetAt("remindersminutes", i);
            }
            item.Set("ReminderMethods", remMethods);
            item.Set("ReminderMinutes", remMins);
    }    
    
  }

}
