using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace rqo150v
{
    class FFz : QBEntityBase, Dk, Fj
    {
        public void K(lF a)
        {
            if (Hu.Fo(a.sw("id")))
            {
                throw new Hk("The Id must be specified to perform a delete.");
            }

            Initialize(a);
            FFi.f(a, request);

            string name = "";
            if (objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
            {
                name = "qbDelete" + entityName;
                request.dK("id", a.sw("id"));
            }
            else if (objectType.Equals("List") || objectType.Equals("Transaction"))
            {
                name = "qbDelete";
                if (objectType.Equals("List"))
                {
                    request.dK("objecttype", "List");
                }
                else
                {
                    request.dK("objecttype", "Txn");
                }
                request.dK("objectname", entityName);
            }
            else if (objectType.Equals("LineItem"))
            {
                name = "qbUpdate" + entityName;
                ParseCompositeId(a.sw("id"));
                SetLineBehaviors(a, "DELETE");
            }

            if (Hu.Fo(name))
            {
                throw new Hk("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }
            results.Clear();
            (a as ly).r(QBEntityBase.operations.k(name), request, this);

            a.su("id", a.sw("id"));
            a.dx();
        }

        public string o()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                     desc='Deletes a single entity, transaction, or line item from QuickBooks.'>");
            sb.Append("<input name='entityname'      desc='The name of the entity being searched for.' required='true' />");
            sb.Append("<input name='id'              desc='The Id of the object if performing a get operation.' required='true' />");
            sb.Append("<input name='objecttype'      desc='The type of object. For instance, KnownTransaction, KnownList, LineItem, List, Transaction, or OtherCollection.' value='KnownList, KnownTransaction, LineItem, List, Transaction, OtherCollection' required='true' />");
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
