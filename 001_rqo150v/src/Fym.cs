using System;
using System.Collections.Generic;
using System.Text;
using System.Security;


namespace rqo150v
{
    class Fym : FFj, Dk, Fj
    {
        public void K(lF a)
        {
            U(a);
            FFi.f(a, y);

            string name = "";
            if (Q.Equals("KnownList") || Q.Equals("KnownTransaction"))
            {
                if (Hu.Fo(a.sw("id")))
                {
                    name = "qbSearch" + bgi;
                }
                else
                {
                    name = "qbGet" + bgi;
                }
            }
            else if (Q.Equals("List") || Q.Equals("Transaction"))
            {
                if (Hu.Fo(a.sw("id")))
                {
                    name = "qbSearchEntities";
                }
                else
                {
                    name = "qbGet";
                }
                if (Q.Equals("Transaction"))
                {
                    y.dK("objecttype", "Txn");
                }
                else
                {
                    y.dK("objecttype", "List");
                }
                y.dK("specialquerytype", bgi);
                y.dK("objectname", bgi);
                if (Hu.Fo(bgh.sw("querytype")))
                {
                    throw new Hk("A query type must be specified if the object type is " + Q + ".");
                }
                y.dK("querytype", bgh.sw("querytype"));


            }
            else if (Q.Equals("LineItem"))
            {
                name = "qbSearch" + bgi;

                string linekey = J();
                if (!Hu.Fo(a.sw("id")))
                {
                    name = "qbGet" + bgi;
                    string[] id = Hu.gT(a.sw("id"), "|");
                    y.dK("id", id[0]);
                    if (id.Length > 1)
                    {
                        F = id[1];
                    }
                }
                else if (!Hu.Fo(a.sw(linekey + "id")))
                {
                    name = "qbGet" + bgi;
                    y.dK("id", a.sw(linekey + "id"));
                }
                
            }
            else if (Q.Equals("OtherCollection"))
            {
                name = "qbSearchEntities";
                y.dK("specialquerytype", bgi);
                y.dK("objectname", bgi);
                if (Hu.Fo(bgh.sw("querytype")))
                {
                    throw new Hk("A query type must be specified if the object type is " + Q + ".");
                }
                y.dK("querytype", bgh.sw("querytype"));
                y.dK("objecttype", bgh.sw("listtype"));
                string linekey = J();

                if (!Hu.Fo(a.sw("id")))
                {
                    name = "qbGet";
                    string[] id = Hu.gT(a.sw("id"), "|");
                    y.dK("id", id[0]);
                    if (id.Length > 1)
                    {
                        F = id[1];
                    }
                    string qbxmlversion = y.dv("qbxmlversion");
                    string template = "<?xml version=\"1.0\" ?>"
                        + "<?qbxml version=\"" + qbxmlversion + "\"?>"
                        + "<QBXML>"
                        + "<QBXMLMsgsRq onError=\"stopOnError\">"
                        + "<" + bgi + "QueryRq>"
                        + "<" + y.dv("listtype") + "ID>" + SecurityElement.Escape(id[0]) + "</" + y.dv("listtype") + "ID>"
                        + "</" + bgi + "QueryRq>"
                        + "</QBXMLMsgsRq>" + "</QBXML>";
                    y.dK("rawxml", template);
                }
                else if (!Hu.Fo(a.sw(linekey + "id")))
                {
                    name = "qbGet";
                    y.dK("id", a.sw(linekey + "id"));
                }
            }

            y.dK("PaidStatus", "ALL");
            if (!Hu.Fo(a.sw("ispaid")))
            {
                string paid = a.sw("ispaid").ToLower();
                if (paid.Equals("1") || paid.Equals("t") || paid.Equals("true"))
                {
                    y.dK("PaidStatus", "PAID");
                }
                else if (paid.Equals("0") || paid.Equals("f") || paid.Equals("false"))
                {
                    y.dK("PaidStatus", "UNPAID");
                }
                
            }

            y.dK("ActiveStatus", "ALL");
            if (!Hu.Fo(a.sw("isactive")))
            {
                string active = a.sw("isactive").ToLower();
                if (active.Equals("1") || active.Equals("t") || active.Equals("true"))
                {
                    y.dK("ActiveStatus", "ACTIVE");
                }
                else if (active.Equals("0") || active.Equals("f") || active.Equals("false"))
                {
                    y.dK("ActiveStatus", "INACTIVE");
                }

            }



            WX wx = (WX)a.sL("language.service");
            tu conn = wx.sd("_connection");
            tu query = wx.sd("_query");
            
            string columns = query.dv("QBSelectedColumns");
            y.dK("includeretelements", columns);
            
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
                y.dK("startmodifieddate", startModifiedDate);
            }
            if (!Hu.Fo(endModifiedDate))
            {
                y.dK("endmodifieddate", endModifiedDate);
            }
            if (!Hu.Fo(startTxnDate))
            {
                y.dK("starttxndate", startTxnDate);
            }
            if (!Hu.Fo(endTxnDate))
            {
                y.dK("endtxndate", endTxnDate);
            }


            string QBNameMatchType = query.dv("QBNameMatchType");
            if (!Hu.Fo(QBNameMatchType))
            {
                y.dK("namematchtype", query.dv("QBNameMatchType"));
            }

            string QBReferenceNumberMatchType = query.dv("QBReferenceNumberMatchType");
            if (!Hu.Fo(QBReferenceNumberMatchType))
            {
                y.dK("referencenumbermatchtype", query.dv("QBReferenceNumberMatchType"));
            }

            string QBReferenceNumber = query.dv("QBReferenceNumber");
            if (!Hu.Fo(QBReferenceNumber))
            {
                y.dK("referencenumber", query.dv("QBReferenceNumber"));
            }

            string QBTotalBalance = query.dv("QBTotalBalance");
            if (!Hu.Fo(QBTotalBalance))
            {
                y.dK("totalbalance", query.dv("QBTotalBalance"));
            }
            else
            {
                string QBMaxBalance = query.dv("QBMaxBalance");
                if (!Hu.Fo(QBMaxBalance))
                {
                    y.dK("maxbalance", query.dv("QBMaxBalance"));
                }
                else
                {
                    string QBMinBalance = query.dv("QBMinBalance");
                    if (!Hu.Fo(QBMinBalance))
                    {
                        y.dK("minbalance", query.dv("QBMinBalance"));
                    }

                }
            }

            // Primary Filter Options
            string QBName = query.dv("QBName");
            if (!Hu.Fo(QBName))
            {
                y.dK("name", query.dv("QBName"));
            }
            string QBEntity = query.dv("QBEntity");
            if (!Hu.Fo(QBEntity))
            {
                y.dK("entity", query.dv("QBEntity"));
            }
            string QBItem = query.dv("QBItem");
            if (!Hu.Fo(QBItem))
            {
                y.dK("item", query.dv("QBItem"));
            }
            string QBAccount = query.dv("QBAccount");
            if (!Hu.Fo(QBAccount))
            {
                y.dK("account", query.dv("QBAccount"));
            }
            string QBClass = query.dv("QBClass");
            if (!Hu.Fo(QBClass))
            {
                y.dK("class", query.dv("QBClass"));
            }
            string QBEntityMatchType = query.dv("QBEntityMatchType");
            if (!Hu.Fo(QBEntityMatchType))
            {
                y.dK("entitytype", query.dv("QBEntityMatchType"));
            }
            string QBAccountMatchType = query.dv("QBAccountMatchType");
            if (!Hu.Fo(QBAccountMatchType))
            {
                y.dK("accounttype", query.dv("QBAccountMatchType"));
            }
            string QBClassMatchType = query.dv("QBClassMatchType");
            if (!Hu.Fo(QBClassMatchType))
            {
                y.dK("classtype", query.dv("QBClassMatchType"));
            }
            string QBItemMatchType = query.dv("QBItemMatchType");
            if (!Hu.Fo(QBItemMatchType))
            {
                y.dK("itemtype", query.dv("QBItemMatchType"));
            }
            if (Hu.Fo(name))
            {
                throw new Hk("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }

            O(y);
            W = bgh.dK();
            if (!Hu.Fo(a.sw("pseudocolumns")) &&
                a.sw("pseudocolumns").IndexOf('*') != -1)
            {
                FFi.e(W, bgh);
            }
            this.i(this);

            if (!FFj.m.ContainsKey(query.dv("_hashcode")))
            {
                FFj.m.g(query.dv("_hashcode"), conn.dv("_hashcode"));
            }
            y.dK("connectionguid", query.dv("_hashcode"));

            S.Clear();
            (a as ly).r(FFj.bgj.k(name), y, this);

            if (!Hu.Fo(v))
            {
                v = "qb:" + v.ToLower();
            }

            if (Q.Equals("List") || Q.Equals("Transaction") || Q.Equals("KnownList") || Q.Equals("KnownTransaction"))
            {
                if (P.S() < 1)
                {
                    p();
                }
                else
                {
                    this.a();
                }
            }
            else if (Q.Equals("LineItem"))
            {
                string iterator = U(v, false);
                while (!Hu.Fo(iterator))
                {
                    y.dK("rows@next", iterator);
                    S.Clear();
                    (a as ly).r(FFj.bgj.k(name), y, this);
                    iterator = U(v, false);
                }
            }
            else if (Q.Equals("OtherCollection"))
            {
                Y(v);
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
            S.Add(temp);
        }
    }
}
