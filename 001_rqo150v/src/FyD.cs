using System;
using System.Collections.Generic;
using System.Text;

namespace rqo150v
{
    class FyD : FFj, Dk, Fj
    {
        public void K(lF a)
        {
            U(a);
            FFi.f(a, y);

            string name = "";
            string type = "";

            tk c = (a as ly).Q();
            ll q = c.Y("_query");
            if (!Hu.Fo(q.g("QBStartModifiedDate")))
            {
                y.dK("startmodifieddate", q.g("QBStartModifiedDate"));
            }
            if (!Hu.Fo(q.g("QBEndModifiedDate")))
            {
                y.dK("endmodifieddate", q.g("QBEndModifiedDate"));
            }
            if (Q.Equals("KnownList") || Q.Equals("List"))
            {
                name = "qbSearchDeletedEntities";
            }
            else if (Q.Equals("KnownTransaction") || Q.Equals("Transaction"))
            {
                name = "qbSearchDeletedTransactions";
            }
            else if (Q.Equals("LineItem") || Q.Equals("OtherCollection"))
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

            y.dK("querytype", bgi);
            y.dK("txntype", bgi);
            S.Clear();
            (a as ly).r(FFj.bgj.k(name), y, this);

            for (int i = 0; i < S.S(); ++i)
            {
                tu t = (tu)S.U(i);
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

                if (Q.Equals("LineItem"))
                {
                    string linekey = J();
                    a.su("deleteby", linekey + "id");
                    a.su(linekey + "id", id);
                }
                else
                {
                    a.su("id", id);
                }
                
                a.dx();
            }


            if (Q.Equals("LineItem"))
            {
                tu l = a.dK();
                l.db(a.dd());
                l.dK("objecttype", type);
                S.Clear();
                (a as ly).r(new Fym(), l, this);
                for (int i = 0; i < S.S(); ++i)
                {
                    tu t = (tu)S.U(i);
                    string linekey = J();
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
            tu temp = bgh.dK();
            Hu.W(a, temp, false);
            S.Add(temp);
        }
    }
}
