/*
 * Lists deleted records of one entity, and picks the deleted-entities or deleted-transactions
 * search from objectType. Modified-date bounds come from the shared "_query" attributes. Each
 * returned row becomes one output row that carries its list or transaction id. For LineItem, a
 * second pass runs the Fym search over the same inputs and emits a row for every current line
 * found, with deleteby naming the id column. ReceiveRow copies each row into a fresh item, which
 * is how results ends up holding the AttributeItem values that both loops cast to.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace rqo150v
{
    class FyD : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext scriptContext)
        {
            Initialize(scriptContext);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            string name = "";
            string type = "";

            // The query filters live in shared items under "_query", not in the script inputs.
            SharedItems sharedItems = (scriptContext as ScriptRunner).GetSharedItems();
            AttributeList query = sharedItems.GetAttributes("_query");
            // Only non-empty bounds are forwarded, so a missing date leaves that side of the range
            // open.
            if (!InputHelper.IsEmpty(query.GetValue("QBStartModifiedDate")))
            {
                request.SetValue("startmodifieddate", query.GetValue("QBStartModifiedDate"));
            }
            if (!InputHelper.IsEmpty(query.GetValue("QBEndModifiedDate")))
            {
                request.SetValue("endmodifieddate", query.GetValue("QBEndModifiedDate"));
            }
            if (objectType.Equals("KnownList") || objectType.Equals("List"))
            {
                name = "qbSearchDeletedEntities";
            }
            else if (objectType.Equals("KnownTransaction") || objectType.Equals("Transaction"))
            {
                name = "qbSearchDeletedTransactions";
            }
            else if (objectType.Equals("LineItem") || objectType.Equals("OtherCollection"))
            {
                // Line items and other collections have no kind of their own, so listtype decides.
                // Only the exact value "List" searches deleted entities; null or anything else,
                // such as "Txn", searches transactions. The matching Known type is kept for the
                // second pass.
                string listtype = scriptContext.GetInput("listtype");
                if (listtype != null && listtype.Equals("List"))
                {
                    type = "KnownList";
                    name = "qbSearchDeletedEntities";
                }
                else
                {
                    type = "KnownTransaction";
                    name = "qbSearchDeletedTransactions";
                }
            }

            // An unrecognised objectType leaves name empty and stops the run before any request is
            // sent.
            if (InputHelper.IsEmpty(name))
            {
                throw new QBOperationException("The object type must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }

            // The entity name goes into both querytype and txntype, so the same request serves
            // either search.
            request.SetValue("querytype", entityName);
            request.SetValue("txntype", entityName);
            results.Clear();
            (scriptContext as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(name), request, this);

            for (int i = 0; i < results.Count; ++i)
            {
                AttributeItem result = (AttributeItem)results[i];
                string id = "";

                // The id field read depends on which search ran: qb:listid for entities, qb:txnid
                // for transactions. A row without that field emits an empty id.
                if (name.Equals("qbSearchDeletedEntities"))
                {
                    if (!InputHelper.IsEmpty(result.GetValue("qb:listid")))
                    {
                        id = result.GetValue("qb:listid");
                    }
                }
                else if (name.Equals("qbSearchDeletedTransactions"))
                {
                    if (!InputHelper.IsEmpty(result.GetValue("qb:txnid")))
                    {
                        id = result.GetValue("qb:txnid");
                    }
                }

                // Line items report the id under the prefixed column, with deleteby naming that
                // column; for instance, prefix "Line" gives the column "Lineid".
                if (objectType.Equals("LineItem"))
                {
                    string linekey = GetIdPrefix();
                    scriptContext.SetOutput("deleteby", linekey + "id");
                    scriptContext.SetOutput(linekey + "id", id);
                }
                else
                {
                    scriptContext.SetOutput("id", id);
                }
                
                scriptContext.EmitRow();
            }


            // The second pass reuses results, so the clear drops the deleted rows already emitted.
            // The request copies all inputs but replaces objecttype with the Known type chosen
            // above.
            if (objectType.Equals("LineItem"))
            {
                AttributeItem lineRequest = scriptContext.NewItem();
                lineRequest.CopyFrom(scriptContext.GetInputs());
                lineRequest.SetValue("objecttype", type);
                results.Clear();
                (scriptContext as ScriptRunner).RunOperation(new Fym(), lineRequest, this);
                for (int i = 0; i < results.Count; ++i)
                {
                    AttributeItem result = (AttributeItem)results[i];
                    string linekey = GetIdPrefix();
                    scriptContext.SetOutput("deleteby", linekey + "id");
                    // Each line found by the search is emitted by its qb:id under the same
                    // prefixed column.
                    scriptContext.SetOutput(linekey + "id", result.GetValue("qb:id"));
                    scriptContext.EmitRow();
                }
            }
        }

        /// <summary>
        /// Returns the static descriptor block for this operation's inputs and outputs.
        /// </summary>
        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                            desc='Gets the deleted rows from the specified table in QuickBooks.'>");
            sb.Append("<input name='entityname'      desc='The name of the entity being searched for.' required='true' />");
            sb.Append("<input name='objecttype'      desc='The type of object. For instance, KnownTransaction, KnownList, LineItem, List, Transaction, or OtherCollection.' value='KnownList, KnownTransaction, LineItem, List, Transaction, OtherCollection' required='true' />");
            sb.Append("<input name='listtype'        desc='The type of list. For instance, Txn or List.' value='Txn, List' />");
            sb.Append("<input name='conn'            desc='The connection property.' />");
            sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }

        public void ReceiveRow(AttributeItem row)
        {
            // Each row is copied into a new item from the context, so results holds AttributeItem
            // values as the loops in Run expect.
            AttributeItem copy = context.NewItem();
            InputHelper.CopyAttributes(row, copy, false);
            results.Add(copy);
        }
    }
}
