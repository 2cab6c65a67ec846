using System;
using System.Collections.Generic;
using System.Text;

namespace rqo150v
{
    class FyD : QBEntityBase, Dk, Fj
    {
        public void K(lF a)
        {
            Initialize(a);
            FFi.f(a, request);

            string name = "";
            string type = "";

            tk c = (a as ly).Q();
            ll q = c.Y("_query");
            if (!Hu.Fo(q.g("QBStartModifiedDate")))
            {
                request.dK("startmodifieddate", q.g("QBStartModifiedDate"));
            }
            if (!Hu.Fo(q.g("QBEndModifiedDate")))
            {
                request.dK("endmodifieddate", q.g("QBEndModifiedDate"));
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
                string listtype = a.sw("listtype");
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

            if (Hu.Fo(name))
            {
                throw new Hk("The object type must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }

            request.dK("querytype", entityName);
            request.dK("txntype", entityName);
            results.Clear();
            (a as ly).r(QBEntityBase.operations.k(name), request, this);

            for (int i = 0; i < results.S(); ++i)
            {
                tu t = (tu)results.U(i);
                string id = "";

                if (name.Equals("qbSearchDeletedEntities"))
                {
                    if (!Hu.Fo(t.dv("qb:listid")))
                    {
                        id = t.dv("qb:listid");
                    }
                }
                else if (name.Equals("qbSearchDeletedTransactions"))
                {
                    if (!Hu.Fo(t.dv("qb:txnid")))
                    {
                        id = t.dv("qb:txnid");
                    }
                }

                if (objectType.Equals("LineItem"))
                {
                    string linekey = GetIdPrefix();
                    a.su("deleteby", linekey + "id");
                    a.su(linekey + "id", id);
                }
                else
                {
                    a.su("id", id);
                }
                
                a.dx();
            }


            if (objectType.Equals("LineItem"))
            {
                tu l = a.dK();
                l.db(a.dd());
                l.dK("objecttype", type);
                results.Clear();
                (a as ly).r(new Fym(), l, this);
                for (int i = 0; i < results.S(); ++i)
                {
                    tu t = (tu)results.U(i);
                    string linekey = GetIdPrefix();
                    a.su("deleteby", linekey + "id");
                    a.su(linekey + "id", t.dv("qb:id"));
                    a.dx();
                }
            }
        }

        public string o()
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

        public void s(tu a)
        {
            tu temp = context.dK();
            Hu.W(a, temp, false);
            results.Add(temp);
        }
    }
}
