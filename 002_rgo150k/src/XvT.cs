using System;
using System.Collections.Generic;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// The execution routine for Calendars.
  /// </summary>
  internal class XvT : qA, Xf {
                
    protected internal ru service;
    protected internal string actionToken;
    protected internal int rowIndex = 0;
    protected internal int maxItems = 0;   
    protected internal qA operation;

    /// <summary>
    /// Returns the metadata.
    /// </summary>
    /// <returns>MetaData in a string.</returns>
    public string M() {
        Yf sb = new Yf();
            sb.kj("<rsb:info                     desc='Perform an operation on calendars.'>");
            sb.kj("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.kj("<output name='id'             desc='Id of the returned entity.' />");
            sb.kj("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.kj("</rsb:info>");

        return sb.ToString();
    }

    /// <summary>
    /// Executes the requested operation on calendars.
    /// </summary>
    /// <param name="request">The language service object.</param>
    public void N(ru request) {
        this.actionToken = ""; //default
        service = request;
        SM input = request.kN();
        input.ko(request.kk());

        String action = request.EU("action");
        
        XvD.C(request, input);
        XqX.D(request, input, "Calendars", "maxresults", "maxitems", "orderby");
        this.maxItems = lM.mG(input.kq("MaxItems"));
        //GET STARTINDEX token.
        if (!lM.ml(input.kq("rows@next"))) {
            string nexttoken = input.kq("rows@next");
            if (nexttoken.Contains(":")) {
                int idx = nexttoken.LastIndexOf(":");
                input.kN("pagetoken", YY.y(nexttoken, 0, idx));
                this.rowIndex = lM.mG(YY.Q(nexttoken, idx + 1));
            }
        }
        if ("Get".Equals(action)) {
            
            Hk languageService = (Hk)service.Ec("language.service");
            SM filt = languageService.Ek("_where");
            string[] queryKeys = filt.kb();
            foreach (string filter in queryKeys) {
                if (!filter.ToLower().Equals("id") && !filter.ToLower().Equals("showhidden")) {
                    throw XAD.I("CalendarsException", "Only filtering by Id is supported for the {0} table.", "Calendars");
                }
            }
            if (!lM.ml(request.EU("ID"))) {
                this.actionToken = "googlecalListGet";
                this.operation = this.operation = new Xnu();
            } else {
                this.actionToken = "googlecalListList"; 
                this.operation = this.operation = new Xnf(); //List all..                
            }
        }
        else if ("Post".Equals(action)) {
            if (!lM.ml(request.EU("ID"))) {
                this.actionToken = "googlecalListInsert";
                this.operation = this.operation = new Xnl();
                d(input);
            }
            else {
                this.actionToken = "googlecalInsert";
                this.operation = this.operation = new XnY();
                if (lM.ml(request.EU("Summary"))) {
                    throw XAD.I("CalendarsException", "You must specify a calendar summary (title) to create a calendar.");
                }                
                //reminder overrides don't apply when creating a new calendar.
                if (!(lM.ml(request.EU("ReminderMethods")) && lM.ml(request.EU("ReminderMinutes")))) {
                    throw XAD.I("CalendarsException", "You cannot set reminders when creating a new calendar. Default reminders will be used.");
                }
            }            
        }
        else if ("Merge".Equals(action)) {
            if (lM.ml(request.EU("ID"))) {
                throw XAD.I("CalendarsException", "You must specify a calendar Id to update a calendar.");
            }
            //the calendar list entry and the calendar itself are updated through different calls.
            if (!(lM.ml(request.EU("ColorId")) && lM.ml(request.EU("Hidden")) && lM.ml(request.EU("Selected")) && lM.ml(request.EU("SummaryOverride")) && lM.ml(request.EU("ReminderMethods")) && lM.ml(request.EU("ReminderMinutes"))
                || lM.ml(request.EU("Description")) && lM.ml(request.EU("Location")) && lM.ml(request.EU("Summary")) && lM.ml(request.EU("Timezone")))) {
                throw XAD.I("CalendarsException", "You can update only either one of the following combinations, used to perform different operations: (a) ColorId, Hidden, Selected SummaryOverride, and Reminders or (b) Description, Location, Summary, and Timezone. ");
            }
            if (!(lM.ml(request.EU("ColorId")) && lM.ml(request.EU("Hidden")) && lM.ml(request.EU("Selected")) && lM.ml(request.EU("SummaryOverride")) && lM.ml(request.EU("ReminderMethods")) && lM.ml(request.EU("ReminderMinutes")))) {                
                this.actionToken = "googlecalListUpdate";
                this.operation = this.operation = new XnM();
                d(input);
            } else if (!(lM.ml(request.EU("Description")) && lM.ml(request.EU("Location")) && lM.ml(request.EU("Summary")) && lM.ml(request.EU("Timezone")))) {
                this.actionToken = "googlecalUpdate";
                this.operation = this.operation = new XnW();
            }
            
        }
        else if ("Delete".Equals(action)) {
            if (lM.ml(request.EU("ID"))) {
                throw XAD.I("CalendarsException", "You must specify a calendar Id to delete a calendar.");
            }            
             this.actionToken = "googlecalListDelete";
                this.operation = this.operation = new Xnp();
        }
        else {
            throw XAD.I("CalendarsException", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }
        request.a(operation, input, this);
    }

    public void E(SM item) {
            JoinReminders(item);            
            //now check # rows if = maxrows, then go to rows@next
            rowIndex++; //rows instead of index.
            bool doApportioning = rowIndex > this.maxItems && this.maxItems != 0;
            if (!doApportioning) { //more to go
                if (!(lM.ml(item.kq("nextpagetoken")) || (rowIndex >= this.maxItems && this.maxItems != 0))) {
                    item.kN("rows@next", item.kq("nextpagetoken") + ":" + this.rowIndex);
                }
                service.kX(); //loop.  So another page will be retrieved
            }
    }
    
    public void d(SM item) {
        string[] remMs, remMins;
        if (item.kq("ReminderMethods") == null && item.kq("ReminderMinutes") == null) return;

        if (item.kq("ReminderMethods") == null || item.kq("ReminderMinutes") == null) {
            throw XAD.I("CalendarsException", "You must specify the same number of ReminderMethods and ReminderMinutes.");
        }
        remMs = item.kq("ReminderMethods").Split(';');
        remMins = item.kq("ReminderMinutes").Split(';');
        if (remMins.Length != remMs.Length) {
            throw XAD.I("CalendarsException", "You must specify the same number of ReminderMethods and ReminderMinutes.");
        }

        for (int i = 0; i < remMs.Length; i++) {
            item.D("remindersmethod", remMs[i].Trim(), i);
            item.D("remindersminutes", remMins[i].Trim(), i);
           
        }
    }
    private void JoinReminders(SM item) {
            int maxrowcount = item.kE("RemindersMethod");
            if (maxrowcount == 0) return;
            string remMethods = "", remMins = "";
            for (int i = 0; i < maxrowcount; i++) {
                if (remMethods.Length > 0) {
                    remMethods += "; ";
                }
                if (remMins.Length > 0) {
                    remMins += "; ";
                }
                remMethods += item.ko("remindersmethod", i);
                remMins += item.ko("remindersminutes", i);
            }
            item.kN("ReminderMethods", remMethods);
            item.kN("ReminderMinutes", remMins);
    }    
    
  }

}
