using System;
using System.Collections.Generic;
using System.Text;
using System.Security;


namespace rqo150v
{
    class Fym : QBEntityBase, Dk, Fj
    {
        public void K(lF a)
        {
            Initialize(a);
            FFi.f(a, request);

            string name = "";
            if (objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
            {
                if (Hu.Fo(a.sw("id")))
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
                if (Hu.Fo(a.sw("id")))
                {
                    name = "qbSearchEntities";
                }
                else
                {
                    name = "qbGet";
                }
                if (objectType.Equals("Transaction"))
                {
                    request.dK("objecttype", "Txn");
                }
                else
                {
                    request.dK("objecttype", "List");
                }
                request.dK("specialquerytype", entityName);
                request.dK("objectname", entityName);
                if (Hu.Fo(context.sw("querytype")))
                {
                    throw new Hk("A query type must be specified if the object type is " + objectType + ".");
                }
                request.dK("querytype", context.sw("querytype"));


            }
            else if (objectType.Equals("LineItem"))
            {
                name = "qbSearch" + entityName;

                string linekey = GetIdPrefix();
                if (!Hu.Fo(a.sw("id")))
                {
                    name = "qbGet" + entityName;
                    string[] id = Hu.gT(a.sw("id"), "|");
                    request.dK("id", id[0]);
                    if (id.Length > 1)
                    {
                        lineKeyValue = id[1];
                    }
                }
                else if (!Hu.Fo(a.sw(linekey + "id")))
                {
                    name = "qbGet" + entityName;
                    request.dK("id", a.sw(linekey + "id"));
                }
                
            }
            else if (objectType.Equals("OtherCollection"))
            {
                name = "qbSearchEntities";
                request.dK("specialquerytype", entityName);
                request.dK("objectname", entityName);
                if (Hu.Fo(context.sw("querytype")))
                {
                    throw new Hk("A query type must be specified if the object type is " + objectType + ".");
                }
                request.dK("querytype", context.sw("querytype"));
                request.dK("objecttype", context.sw("listtype"));
                string linekey = GetIdPrefix();

                if (!Hu.Fo(a.sw("id")))
                {
                    name = "qbGet";
                    string[] id = Hu.gT(a.sw("id"), "|");
                    request.dK("id", id[0]);
                    if (id.Length > 1)
                    {
                        lineKeyValue = id[1];
                    }
                    string qbxmlversion = request.dv("qbxmlversion");
                    string template = "<?xml version=\"1.0\" ?>"
                        + "<?qbxml version=\"" + qbxmlversion + "\"?>"
                        + "<QBXML>"
                        + "<QBXMLMsgsRq onError=\"stopOnError\">"
                        + "<" + entityName + "QueryRq>"
                        + "<" + request.dv("listtype") + "ID>" + SecurityElement.Escape(id[0]) + "</" + request.dv("listtype") + "ID>"
                        + "</" + entityName + "QueryRq>"
                        + "</QBXMLMsgsRq>" + "</QBXML>";
                    request.dK("rawxml", template);
                }
                else if (!Hu.Fo(a.sw(linekey + "id")))
                {
                    name = "qbGet";
                    request.dK("id", a.sw(linekey + "id"));
                }
            }

            request.dK("PaidStatus", "ALL");
            if (!Hu.Fo(a.sw("ispaid")))
            {
                string paid = a.sw("ispaid").ToLower();
                if (paid.Equals("1") || paid.Equals("t") || paid.Equals("true"))
                {
                    request.dK("PaidStatus", "PAID");
                }
                else if (paid.Equals("0") || paid.Equals("f") || paid.Equals("false"))
                {
                    request.dK("PaidStatus", "UNPAID");
                }
                
            }

            request.dK("ActiveStatus", "ALL");
            if (!Hu.Fo(a.sw("isactive")))
            {
                string active = a.sw("isactive").ToLower();
                if (active.Equals("1") || active.Equals("t") || active.Equals("true"))
                {
                    request.dK("ActiveStatus", "ACTIVE");
                }
                else if (active.Equals("0") || active.Equals("f") || active.Equals("false"))
                {
                    request.dK("ActiveStatus", "INACTIVE");
                }

            }



            WX wx = (WX)a.sL("language.service");
            tu conn = wx.sd("_connection");
            tu query = wx.sd("_query");
            
            string columns = query.dv("QBSelectedColumns");
            request.dK("includeretelements", columns);
            
            if (!(!Hu.Fo(conn.dv("SupportEnhancedSQL")) && Hu.h(conn.dv("SupportEnhancedSQL"), false)))
            {
                query.dv("QBValidateQuery");
            }

            string startModifiedDate = query.dv("QBStartModifiedDate");
            string endModifiedDate = query.dv("QBEndModifiedDate");
            string startTxnDate = query.dv("QBStartTxnDate");
            string endTxnDate = query.dv("QBEndTxnDate");

            if ((!Hu.Fo(startModifiedDate) || !Hu.Fo(endModifiedDate)) && (!Hu.Fo(startTxnDate) || !Hu.Fo(endTxnDate)))
            {
                throw new Hk("QuickBooks only allows either TimeModified or Date to be specified in this query.");
            }
            if (!Hu.Fo(startModifiedDate))
            {
                request.dK("startmodifieddate", startModifiedDate);
            }
            if (!Hu.Fo(endModifiedDate))
            {
                request.dK("endmodifieddate", endModifiedDate);
            }
            if (!Hu.Fo(startTxnDate))
            {
                request.dK("starttxndate", startTxnDate);
            }
            if (!Hu.Fo(endTxnDate))
            {
                request.dK("endtxndate", endTxnDate);
            }


            string QBNameMatchType = query.dv("QBNameMatchType");
            if (!Hu.Fo(QBNameMatchType))
            {
                request.dK("namematchtype", query.dv("QBNameMatchType"));
            }

            string QBReferenceNumberMatchType = query.dv("QBReferenceNumberMatchType");
            if (!Hu.Fo(QBReferenceNumberMatchType))
            {
                request.dK("referencenumbermatchtype", query.dv("QBReferenceNumberMatchType"));
            }

            string QBReferenceNumber = query.dv("QBReferenceNumber");
            if (!Hu.Fo(QBReferenceNumber))
            {
                request.dK("referencenumber", query.dv("QBReferenceNumber"));
            }

            string QBTotalBalance = query.dv("QBTotalBalance");
            if (!Hu.Fo(QBTotalBalance))
            {
                request.dK("totalbalance", query.dv("QBTotalBalance"));
            }
            else
            {
                string QBMaxBalance = query.dv("QBMaxBalance");
                if (!Hu.Fo(QBMaxBalance))
                {
                    request.dK("maxbalance", query.dv("QBMaxBalance"));
                }
                else
                {
                    string QBMinBalance = query.dv("QBMinBalance");
                    if (!Hu.Fo(QBMinBalance))
                    {
                        request.dK("minbalance", query.dv("QBMinBalance"));
                    }

                }
            }

            // Primary Filter Options
            string QBName = query.dv("QBName");
            if (!Hu.Fo(QBName))
            {
                request.dK("name", query.dv("QBName"));
            }
            string QBEntity = query.dv("QBEntity");
            if (!Hu.Fo(QBEntity))
            {
                request.dK("entity", query.dv("QBEntity"));
            }
            string QBItem = query.dv("QBItem");
            if (!Hu.Fo(QBItem))
            {
                request.dK("item", query.dv("QBItem"));
            }
            string QBAccount = query.dv("QBAccount");
            if (!Hu.Fo(QBAccount))
            {
                request.dK("account", query.dv("QBAccount"));
            }
            string QBClass = query.dv("QBClass");
            if (!Hu.Fo(QBClass))
            {
                request.dK("class", query.dv("QBClass"));
            }
            string QBEntityMatchType = query.dv("QBEntityMatchType");
            if (!Hu.Fo(QBEntityMatchType))
            {
                request.dK("entitytype", query.dv("QBEntityMatchType"));
            }
            string QBAccountMatchType = query.dv("QBAccountMatchType");
            if (!Hu.Fo(QBAccountMatchType))
            {
                request.dK("accounttype", query.dv("QBAccountMatchType"));
            }
            string QBClassMatchType = query.dv("QBClassMatchType");
            if (!Hu.Fo(QBClassMatchType))
            {
                request.dK("classtype", query.dv("QBClassMatchType"));
            }
            string QBItemMatchType = query.dv("QBItemMatchType");
            if (!Hu.Fo(QBItemMatchType))
            {
                request.dK("itemtype", query.dv("QBItemMatchType"));
            }
            if (Hu.Fo(name))
            {
                throw new Hk("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }

            AddDateRange(request);
            pseudoColumnOutputs = context.dK();
            if (!Hu.Fo(a.sw("pseudocolumns")) &&
                a.sw("pseudocolumns").IndexOf('*') != -1)
            {
                FFi.e(pseudoColumnOutputs, context);
            }
            this.PrepareChildTables(this);

            if (!QBEntityBase.entityCache.ContainsKey(query.dv("_hashcode")))
            {
                QBEntityBase.entityCache.g(query.dv("_hashcode"), conn.dv("_hashcode"));
            }
            request.dK("connectionguid", query.dv("_hashcode"));

            results.Clear();
            (a as ly).r(QBEntityBase.operations.k(name), request, this);

            if (!Hu.Fo(lineKey))
            {
                lineKey = "qb:" + lineKey.ToLower();
            }

            if (objectType.Equals("List") || objectType.Equals("Transaction") || objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
            {
                if (childTables.S() < 1)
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
                string iterator = OutputLineItems(lineKey, false);
                while (!Hu.Fo(iterator))
                {
                    request.dK("rows@next", iterator);
                    results.Clear();
                    (a as ly).r(QBEntityBase.operations.k(name), request, this);
                    iterator = OutputLineItems(lineKey, false);
                }
            }
            else if (objectType.Equals("OtherCollection"))
            {
                OutputCollection(lineKey);
            }
        }

        public string o()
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

        public void s(tu a)
        {
            ll temp = ((tE)a).l();
            results.Add(temp);
        }
    }
}
