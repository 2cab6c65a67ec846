using System;
using System.Data.OleDb;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// The execution routine for contact groups.
  /// </summary>
  internal class XvH : qA, Xf {
      
    protected internal ru service;
    protected internal string actionToken;
    protected internal int maxItems = 0;
    protected internal int rowIndex = 0;   
    protected internal qA operation;
    /// <summary>
    /// Returns the metadata.
    /// </summary>
    /// <returns>MetaData in a string.</returns>
    public string M() {
       Yf sb = new Yf();
        sb.kj("<rsb:info                     desc='Perform an operation on contact groups.'>");
        sb.kj("<input name='*'               desc='Inputs may vary for various operations.' />");
        sb.kj("<output name='id'             desc='Id of the returned entity.' />");
        sb.kj("<output name='*'              desc='Entities may be returned with many values.' />");
        sb.kj("</rsb:info>");
        string returnStr = sb.ToString();
        
        return returnStr;
    }

    /// <summary>
    /// Executes the requested operation on contact groups.
    /// </summary>
    /// <param name="request">The language service object.</param>
    public void N(ru request) {
        this.actionToken = ""; //default
        this.service = request;
        SM input = request.kN();
        input.ko(request.kk());

        string action = request.EU("action");
        
        XvD.C(request, input);
        XqX.D(request, input, "ContactGroups", "maxresults", "maxitems", "startmodifieddate", "endmodifieddate", "orderby");
        //GET PAGETOKEN and STARTINDEX token.
        if (!lM.ml(request.EU("rows@next"))) {
            string nexttoken = request.EU("rows@next");
            if (nexttoken.Contains(":")) {
                int idx = nexttoken.LastIndexOf(":");
                input.kN("startindex", YY.y(nexttoken, 0, idx));
                this.rowIndex = lM.mG(YY.Q(nexttoken, idx + 1));
            }
            else {
                input.kN("startindex", nexttoken);
            }
        }

        if (!lM.ml(input.kq("maxitems"))) {
            maxItems = lM.mG(input.kq("MaxItems"));
        }


        if ("Get".Equals(action)) {
            if (!lM.ml(request.EU("Id"))) {
                if (!lM.ml(input.kq("Id"))) {
                    string selflink = input.kq("Id");
                    input.kN("selflink", lM.A(selflink, "/base/", "/full/"));
                }
                this.actionToken = "googleContactGroupGet";
                operation = this.operation = new XJH();
            }
            else {
                this.actionToken = "googleContactGroupList";
                operation = this.operation = new XJr();
            }
        }
        else if ("Post".Equals(action)) {
            this.actionToken = "googleContactGroupCreate";
            operation = this.operation = new XJT();
        }
        else if ("Merge".Equals(action)) {
            if (!lM.ml(input.kq("Id"))) {
                string editlink = input.kq("Id");
                input.kN("editlink", lM.A(editlink, "/base/", "/full/"));
            }
            this.actionToken = "googleContactGroupUpdate";
            operation = this.operation = new XJk();
        }
        else if ("Delete".Equals(action)) {
            if (!lM.ml(input.kq("Id"))) {
                string editlink = input.kq("Id");
                input.kN("editlink", lM.A(editlink, "/base/", "/full/"));
            }
            this.actionToken = "googleContactGroupDelete";
            operation = this.operation = new XJD();
        }
        else {
            throw XAD.I("ContactGroupsException", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }       
        request.a(operation, input, this);
    }          
    public void E(SM item) {
            int nextTokenStartIndex = 0;
            if (!lM.ml(item.kq("nextindex"))) {
                nextTokenStartIndex = lM.mG(item.kq("nextindex"));
            } //else do nothing, nextindex = 0
            
            if (lM.ml(item.kq("Id")) && !lM.ml(item.kq("editlink"))) {
                item.kN("Id", item.kq("editlink"));
            }
            //now check # rows if = maxrows, then go to rows@next
            rowIndex++; //rows instead of index.
            bool doApportioning = rowIndex > maxItems && maxItems != 0;
            if (!doApportioning) { //more to go
                if (!(nextTokenStartIndex <= 0 || (rowIndex >= maxItems && maxItems != 0))) {
                    item.kN("rows@next", lM.mN(nextTokenStartIndex) + ":" + rowIndex);
                }
                this.service.kX(); //loop.  So another page will be retrieved
            }
    }
}
}
