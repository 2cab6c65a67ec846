/*
 * Searches for or fetches records of one entity and emits them, picking the backend operation from
 * objectType, entityName and whether an id was given. Once the operation name is set, filters are
 * copied from the "_query" item of the language service into request fields. A few rules apply:
 * paid and active flags map to fixed status words, modified dates and transaction dates cannot be
 * mixed, and only one balance filter is sent. Rows come back through ReceiveRow into results. The
 * inherited output routine that matches objectType writes them out, and line items are fetched
 * page by page until no iterator remains.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;


namespace rqo150v
{
    class Fym : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext scriptContext)
        {
            Initialize(scriptContext);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            string name = "";
            // Known types use entity-specific names, e.g. entityName "Invoice" gives
            // "qbSearchInvoice" without an id and "qbGetInvoice" with one.
            if (objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
            {
                if (InputHelper.IsEmpty(scriptContext.GetInput("id")))
                {
                    name = "qbSearch" + entityName;
                }
                else
                {
                    name = "qbGet" + entityName;
                }
            }
            else if (objectType.Equals("List") || objectType.Equals("Transaction"))
            {
                // Generic lists and transactions use shared search and get operations. The kind is
                // sent as "Txn" or "List", and the entity name fills both specialquerytype and
                // objectname.
                if (InputHelper.IsEmpty(scriptContext.GetInput("id")))
                {
                    name = "qbSearchEntities";
                }
                else
                {
                    name = "qbGet";
                }
                if (objectType.Equals("Transaction"))
                {
                    request.SetValue("objecttype", "Txn");
                }
                else
                {
                    request.SetValue("objecttype", "List");
                }
                request.SetValue("specialquerytype", entityName);
                request.SetValue("objectname", entityName);
                // A missing querytype fails the call before any operation runs.
                if (InputHelper.IsEmpty(context.GetInput("querytype")))
                {
                    throw new QBOperationException("A query type must be specified if the object type is " + objectType + ".");
                }
                request.SetValue("querytype", context.GetInput("querytype"));


            }
            else if (objectType.Equals("LineItem"))
            {
                // Line items default to a search; either of the id forms below turns it into a
                // get.
                name = "qbSearch" + entityName;

                string linekey = GetIdPrefix();
                if (!InputHelper.IsEmpty(scriptContext.GetInput("id")))
                {
                    name = "qbGet" + entityName;
                    // A composite id is split on "|": "1001|7" sends id "1001" and keeps "7" as
                    // lineKeyValue, while a plain "1001" leaves lineKeyValue as it was.
                    string[] id = InputHelper.Split(scriptContext.GetInput("id"), "|");
                    request.SetValue("id", id[0]);
                    if (id.Length > 1)
                    {
                        lineKeyValue = id[1];
                    }
                }
                else if (!InputHelper.IsEmpty(scriptContext.GetInput(linekey + "id")))
                {
                    // Without an id, the prefixed id input (for example "Lineid" for prefix
                    // "Line") also selects a get. The plain id takes priority when both are given.
                    name = "qbGet" + entityName;
                    request.SetValue("id", scriptContext.GetInput(linekey + "id"));
                }
                
            }
            else if (objectType.Equals("OtherCollection"))
            {
                // Other collections search by default and take their kind from the listtype input
                // rather than a fixed value. As with List and Transaction, querytype is required.
                name = "qbSearchEntities";
                request.SetValue("specialquerytype", entityName);
                request.SetValue("objectname", entityName);
                if (InputHelper.IsEmpty(context.GetInput("querytype")))
                {
                    throw new QBOperationException("A query type must be specified if the object type is " + objectType + ".");
                }
                request.SetValue("querytype", context.GetInput("querytype"));
                request.SetValue("objecttype", context.GetInput("listtype"));
                string linekey = GetIdPrefix();

                if (!InputHelper.IsEmpty(scriptContext.GetInput("id")))
                {
                    name = "qbGet";
                    string[] id = InputHelper.Split(scriptContext.GetInput("id"), "|");
                    request.SetValue("id", id[0]);
                    if (id.Length > 1)
                    {
                        lineKeyValue = id[1];
                    }
                    // When an id is given, a raw XML query is built as well. The entity name forms
                    // the QueryRq element and the request's listtype value forms the ID element,
                    // so entityName "Terms" with listtype "List" gives a TermsQueryRq holding a
                    // ListID element with the escaped id.
                    string qbxmlversion = request.GetValue("qbxmlversion");
                    string template = "<?xml version=\"1.0\" ?>"
                        + "<?qbxml version=\"" + qbxmlversion + "\"?>"
                        + "<QBXML>"
                        + "<QBXMLMsgsRq onError=\"stopOnError\">"
                        + "<" + entityName + "QueryRq>"
                        + "<" + request.GetValue("listtype") + "ID>" + SecurityElement.Escape(id[0]) + "</" + request.GetValue("listtype") + "ID>"
                        + "</" + entityName + "QueryRq>"
                        + "</QBXMLMsgsRq>" + "</QBXML>";
                    request.SetValue("rawxml", template);
                }
                else if (!InputHelper.IsEmpty(scriptContext.GetInput(linekey + "id")))
                {
                    // The prefixed id also selects the generic get, but no raw XML query is built
                    // for it.
                    name = "qbGet";
                    request.SetValue("id", scriptContext.GetInput(linekey + "id"));
                }
            }

            // PaidStatus starts at ALL and changes only for a recognised value, compared after
            // lowering case. "1", "t" or "true" give PAID, and "0", "f" or "false" give UNPAID, so
            // "True" counts while "yes" leaves ALL.
            request.SetValue("PaidStatus", "ALL");
            if (!InputHelper.IsEmpty(scriptContext.GetInput("ispaid")))
            {
                string paid = scriptContext.GetInput("ispaid").ToLower();
                if (paid.Equals("1") || paid.Equals("t") || paid.Equals("true"))
                {
                    request.SetValue("PaidStatus", "PAID");
                }
                else if (paid.Equals("0") || paid.Equals("f") || paid.Equals("false"))
                {
                    request.SetValue("PaidStatus", "UNPAID");
                }
                
            }

            // ActiveStatus follows the same rules and gives ACTIVE, INACTIVE or the default ALL.
            request.SetValue("ActiveStatus", "ALL");
            if (!InputHelper.IsEmpty(scriptContext.GetInput("isactive")))
            {
                string active = scriptContext.GetInput("isactive").ToLower();
                if (active.Equals("1") || active.Equals("t") || active.Equals("true"))
                {
                    request.SetValue("ActiveStatus", "ACTIVE");
                }
                else if (active.Equals("0") || active.Equals("f") || active.Equals("false"))
                {
                    request.SetValue("ActiveStatus", "INACTIVE");
                }

            }



            // The connection and query settings come from the language service items "_connection"
            // and "_query", not from the script inputs.
            SearchLanguageService languageService = (SearchLanguageService)scriptContext.GetService("language.service");
            AttributeItem conn = languageService.GetItem("_connection");
            AttributeItem query = languageService.GetItem("_query");
            
            // Unlike the filters below, includeretelements is set every time, whatever value the
            // selected columns hold.
            string columns = query.GetValue("QBSelectedColumns");
            request.SetValue("includeretelements", columns);
            
            if (!(!InputHelper.IsEmpty(conn.GetValue("SupportEnhancedSQL")) && InputHelper.ParseBool(conn.GetValue("SupportEnhancedSQL"), false)))
            {
                query.GetValue("QBValidateQuery");
            }

            string startModifiedDate = query.GetValue("QBStartModifiedDate");
            string endModifiedDate = query.GetValue("QBEndModifiedDate");
            string startTxnDate = query.GetValue("QBStartTxnDate");
            string endTxnDate = query.GetValue("QBEndTxnDate");

            // Modified-date and transaction-date filters exclude each other. Any modified bound
            // together with any transaction-date bound throws, e.g. QBStartModifiedDate with
            // QBEndTxnDate.
            if ((!InputHelper.IsEmpty(startModifiedDate) || !InputHelper.IsEmpty(endModifiedDate)) && (!InputHelper.IsEmpty(startTxnDate) || !InputHelper.IsEmpty(endTxnDate)))
            {
                throw new QBOperationException("QuickBooks only allows either TimeModified or Date to be specified in this query.");
            }
            // Each date bound is sent only when it is set, so one-sided ranges are allowed.
            if (!InputHelper.IsEmpty(startModifiedDate))
            {
                request.SetValue("startmodifieddate", startModifiedDate);
            }
            if (!InputHelper.IsEmpty(endModifiedDate))
            {
                request.SetValue("endmodifieddate", endModifiedDate);
            }
            if (!InputHelper.IsEmpty(startTxnDate))
            {
                request.SetValue("starttxndate", startTxnDate);
            }
            if (!InputHelper.IsEmpty(endTxnDate))
            {
                request.SetValue("endtxndate", endTxnDate);
            }


            // The match-type and reference-number filters are forwarded only when non-empty.
            string QBNameMatchType = query.GetValue("QBNameMatchType");
            if (!InputHelper.IsEmpty(QBNameMatchType))
            {
                request.SetValue("namematchtype", query.GetValue("QBNameMatchType"));
            }

            string QBReferenceNumberMatchType = query.GetValue("QBReferenceNumberMatchType");
            if (!InputHelper.IsEmpty(QBReferenceNumberMatchType))
            {
                request.SetValue("referencenumbermatchtype", query.GetValue("QBReferenceNumberMatchType"));
            }

            string QBReferenceNumber = query.GetValue("QBReferenceNumber");
            if (!InputHelper.IsEmpty(QBReferenceNumber))
            {
                request.SetValue("referencenumber", query.GetValue("QBReferenceNumber"));
            }

            // At most one balance filter is sent, in the order total, then max, then min. With
            // QBMaxBalance and QBMinBalance both set, only maxbalance is sent.
            string QBTotalBalance = query.GetValue("QBTotalBalance");
            if (!InputHelper.IsEmpty(QBTotalBalance))
            {
                request.SetValue("totalbalance", query.GetValue("QBTotalBalance"));
            }
            else
            {
                string QBMaxBalance = query.GetValue("QBMaxBalance");
                if (!InputHelper.IsEmpty(QBMaxBalance))
                {
                    request.SetValue("maxbalance", query.GetValue("QBMaxBalance"));
                }
                else
                {
                    string QBMinBalance = query.GetValue("QBMinBalance");
                    if (!InputHelper.IsEmpty(QBMinBalance))
                    {
                        request.SetValue("minbalance", query.GetValue("QBMinBalance"));
                    }

                }
            }

            // Primary Filter Options
            string QBName = query.GetValue("QBName");
            if (!InputHelper.IsEmpty(QBName))
            {
                request.SetValue("name", query.GetValue("QBName"));
            }
            string QBEntity = query.GetValue("QBEntity");
            if (!InputHelper.IsEmpty(QBEntity))
            {
                request.SetValue("entity", query.GetValue("QBEntity"));
            }
            string QBItem = query.GetValue("QBItem");
            if (!InputHelper.IsEmpty(QBItem))
            {
                request.SetValue("item", query.GetValue("QBItem"));
            }
            string QBAccount = query.GetValue("QBAccount");
            if (!InputHelper.IsEmpty(QBAccount))
            {
                request.SetValue("account", query.GetValue("QBAccount"));
            }
            string QBClass = query.GetValue("QBClass");
            if (!InputHelper.IsEmpty(QBClass))
            {
                request.SetValue("class", query.GetValue("QBClass"));
            }
            // Each match type is forwarded on its own, apart from its primary filter, so one can
            // be sent without the other.
            string QBEntityMatchType = query.GetValue("QBEntityMatchType");
            if (!InputHelper.IsEmpty(QBEntityMatchType))
            {
                request.SetValue("entitytype", query.GetValue("QBEntityMatchType"));
            }
            string QBAccountMatchType = query.GetValue("QBAccountMatchType");
            if (!InputHelper.IsEmpty(QBAccountMatchType))
            {
                request.SetValue("accounttype", query.GetValue("QBAccountMatchType"));
            }
            string QBClassMatchType = query.GetValue("QBClassMatchType");
            if (!InputHelper.IsEmpty(QBClassMatchType))
            {
                request.SetValue("classtype", query.GetValue("QBClassMatchType"));
            }
            string QBItemMatchType = query.GetValue("QBItemMatchType");
            if (!InputHelper.IsEmpty(QBItemMatchType))
            {
                request.SetValue("itemtype", query.GetValue("QBItemMatchType"));
            }
            // An unknown objectType is caught only here, after the filters are copied and after
            // the date check, but still before any operation runs.
            if (InputHelper.IsEmpty(name))
            {
                throw new QBOperationException("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }

            AddDateRange(request);
            // Pseudo-column outputs start as an empty item and are filled only when the
            // pseudocolumns input contains "*", as in "*" or "a,*". A list without "*" adds
            // nothing here.
            pseudoColumnOutputs = context.NewItem();
            if (!InputHelper.IsEmpty(scriptContext.GetInput("pseudocolumns")) &&
                scriptContext.GetInput("pseudocolumns").IndexOf('*') != -1)
            {
                RequestDefaults.AddPseudoColumns(pseudoColumnOutputs, context);
            }
            this.PrepareChildTables(this);

            // The cache maps the query's hash code to the connection's hash code, and only the
            // first mapping for a given query hash is kept. The query hash is then sent as
            // connectionguid.
            if (!QBEntityBase.entityCache.ContainsKey(query.GetValue("_hashcode")))
            {
                QBEntityBase.entityCache[query.GetValue("_hashcode")] = conn.GetValue("_hashcode");
            }
            request.SetValue("connectionguid", query.GetValue("_hashcode"));

            // Results are cleared before the run so that ReceiveRow fills them with this request's
            // rows only.
            results.Clear();
            (scriptContext as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(name), request, this);

            // The line key is prefixed and lowered once, after the first run and before any
            // output, e.g. "InvoiceLineRet" becomes "qb:invoicelineret". The paging loop below
            // reuses it unchanged.
            if (!InputHelper.IsEmpty(lineKey))
            {
                lineKey = "qb:" + lineKey.ToLower();
            }

            // Whole records use the flat output unless child tables are present, in which case the
            // child-table output runs.
            if (objectType.Equals("List") || objectType.Equals("Transaction") || objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
            {
                if (childTables.Count < 1)
                {
                    OutputEntities();
                }
                else
                {
                    this.OutputEntitiesWithChildTables();
                }
            }
            else if (objectType.Equals("LineItem"))
            {
                // Line items are paged. Each pass returns an iterator, which becomes rows@next for
                // the next run, and an empty iterator ends the loop. Results are cleared before
                // each page so that earlier rows are not emitted again.
                string iterator = OutputLineItems(lineKey, false);
                while (!InputHelper.IsEmpty(iterator))
                {
                    request.SetValue("rows@next", iterator);
                    results.Clear();
                    (scriptContext as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(name), request, this);
                    iterator = OutputLineItems(lineKey, false);
                }
            }
            else if (objectType.Equals("OtherCollection"))
            {
                // Other collections are written by the collection output, using the same prefixed
                // line key.
                OutputCollection(lineKey);
            }
        }

        /// <summary>
        /// Returns the static descriptor block for this operation's inputs and outputs.
        /// </summary>
        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                     desc='Searches for an entity in QuickBooks given an objecttype, entityname, and .'>");
            sb.Append("<input name='entityname'      desc='The name of the entity being searched for.' required='true' />");
            sb.Append("<input name='objecttype'      desc='The type of object. For instance, KnownTransaction, KnownList, LineItem, List, Transaction, or OtherCollection.' value='KnownList, KnownTransaction, LineItem, List, Transaction, OtherCollection, IPPTransaction, IPPEntity' required='true' />");
            sb.Append("<input name='id'              desc='The Id of the object if performing a get operation.' />");
            sb.Append("<input name='linekey'         desc='The line item key if the object type requires it.' />");
            sb.Append("<input name='querytype'       desc='The type of query to use. Required if the object type is List or Transaction.' />");
            sb.Append("<input name='conn'            desc='The connection property.' />");
            sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.Append("<output name='id'             desc='Id of the returned entity.' />");
            sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }

        public void ReceiveRow(AttributeItem row)
        {
            // Stores the attribute list of each returned row in results.
            AttributeList attributes = ((OpenAttributeItem)row).GetAttributes();
            results.Add(attributes);
        }
    }
}
