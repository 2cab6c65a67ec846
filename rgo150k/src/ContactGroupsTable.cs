using System;
using System.Data.OleDb;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// The execution routine for contact groups.
  /// </summary>
  internal class ContactGroupsTable : IOperation, IRowCallback {
      
    /// <summary>
    /// rowIndex counts rows across pages because it resumes from rows@next, and a maxItems of 0
    /// means no limit.
    /// </summary>
    protected internal ScriptItem service;
    protected internal string actionToken;
    protected internal int maxItems = 0;
    protected internal int rowIndex = 0;   
    protected internal IOperation operation;
    /// <summary>
    /// Returns the metadata.
    /// </summary>
    /// <returns>MetaData in a string.</returns>
    public string Describe() {
       TextBuilder sb = new TextBuilder();
        sb.Append("<rsb:info                     desc='Perform an operation on contact groups.'>");
        sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
        sb.Append("<output name='id'             desc='Id of the returned entity.' />");
        sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
        sb.Append("</rsb:info>");
        string returnStr = sb.ToString();
        
        return returnStr;
    }

    /// <summary>
    /// Executes the requested operation on contact groups.
    /// </summary>
    /// <param name="request">The language service object.</param>
    public void Run(ScriptItem request) {
        this.actionToken = ""; //default
        this.service = request;
        AttributeMap input = request.NewMap();
        input.CopyFrom(request.GetInputs());

        string action = request.GetInput("action");
        
        ConnectionValues.Append(request, input);
        PseudoColumnInputs.MoveToInputs(request, input, "ContactGroups", "maxresults", "maxitems", "startmodifieddate", "endmodifieddate", "orderby");
        //GET PAGETOKEN and STARTINDEX token.
        if (!ValueHelpers.IsEmpty(request.GetInput("rows@next"))) {
            string nextToken = request.GetInput("rows@next");
            if (nextToken.Contains(":")) {
                int colonIndex = nextToken.LastIndexOf(":");
                input.Set("startindex", StringHelpers.Slice(nextToken, 0, colonIndex));
                this.rowIndex = ValueHelpers.ToInt(StringHelpers.Rest(nextToken, colonIndex + 1));
            }
            else {
                input.Set("startindex", nextToken);
            }
        }

        // maxItems stays 0, meaning no limit, when no MaxItems is given.
        if (!ValueHelpers.IsEmpty(input.Get("maxitems"))) {
            maxItems = ValueHelpers.ToInt(input.Get("MaxItems"));
        }


        if ("Get".Equals(action)) {
            // Id holds the group URL. Its /base/ form is rewritten to /full/ to make selflink.
            if (!ValueHelpers.IsEmpty(request.GetInput("Id"))) {
                if (!ValueHelpers.IsEmpty(input.Get("Id"))) {
                    string selflink = input.Get("Id");
                    input.Set("selflink", ValueHelpers.Replace(selflink, "/base/", "/full/"));
                }
                this.actionToken = "googleContactGroupGet";
                operation = this.operation = new ContactGroupGet();
            }
            else {
                this.actionToken = "googleContactGroupList";
                operation = this.operation = new ContactGroupList();
            }
        }
        else if ("Post".Equals(action)) {
            this.actionToken = "googleContactGroupCreate";
            operation = this.operation = new ContactGroupCreate();
        }
        else if ("Merge".Equals(action)) {
            // Merge and Delete derive editlink from Id in the same way. When Id is empty, any
            // editlink input is used as it stands.
            if (!ValueHelpers.IsEmpty(input.Get("Id"))) {
                string editlink = input.Get("Id");
                input.Set("editlink", ValueHelpers.Replace(editlink, "/base/", "/full/"));
            }
            this.actionToken = "googleContactGroupUpdate";
            operation = this.operation = new ContactGroupUpdate();
        }
        else if ("Delete".Equals(action)) {
            if (!ValueHelpers.IsEmpty(input.Get("Id"))) {
                string editlink = input.Get("Id");
                input.Set("editlink", ValueHelpers.Replace(editlink, "/base/", "/full/"));
            }
            this.actionToken = "googleContactGroupDelete";
            operation = this.operation = new ContactGroupDelete();
        }
        else {
            throw TableErrors.Create("ContactGroupsException", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }       
        request.RunNested(operation, input, this);
    }          
    /// <summary>
    /// A missing or non-positive nextindex marks the last page. Id falls back to editlink, and rows
    /// past maxItems are dropped. A nextindex of 26 after the 25th row gives rows@next "26:25".
    /// </summary>
    public void OnRow(AttributeMap item) {
            int nextTokenStartIndex = 0;
            if (!ValueHelpers.IsEmpty(item.Get("nextindex"))) {
                nextTokenStartIndex = ValueHelpers.ToInt(item.Get("nextindex"));
            } //else do nothing, nextindex = 0
            
            if (ValueHelpers.IsEmpty(item.Get("Id")) && !ValueHelpers.IsEmpty(item.Get("editlink"))) {
                item.Set("Id", item.Get("editlink"));
            }
            //now check # rows if = maxrows, then go to rows@next
            rowIndex++; //rows instead of index.
            bool doApportioning = rowIndex > maxItems && maxItems != 0;
            if (!doApportioning) { //more to go
                if (!(nextTokenStartIndex <= 0 || (rowIndex >= maxItems && maxItems != 0))) {
                    item.Set("rows@next", ValueHelpers.FormatInt(nextTokenStartIndex) + ":" + rowIndex);
                }
                this.service.EmitRow(); //loop.  So another page will be retrieved
            }
    }
}
}
