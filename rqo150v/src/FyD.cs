using System;
using System.Collections.Generic;
using System.Text;

namespace rqo150v
{
    class FyD : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext a)
        {
            Initialize(a);
            RequestDefaults.AddQBXmlVersion(a, request);

            string name = "";
            string type = "";

            SharedItems c = (a as ScriptRunner).GetSharedItems();
            AttributeList q = c.GetAttributes("_query");
            if (!InputHelper.IsEmpty(q.GetValue("QBStartModifiedDate")))
            {
                request.SetValue("startmodifieddate", q.GetValue("QBStartModifiedDate"));
            }
            if (!InputHelper.IsEmpty(q.GetValue("QBEndModifiedDate")))
            {
                request.SetValue("endmodifieddate", q.GetValue("QBEndModifiedDate"));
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
                string listtype = a.GetInput("listtype");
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

            if (InputHelper.IsEmpty(name))
            {
                throw new QBOperationException("The object type must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }

            request.SetValue("querytype", entityName);
            request.SetValue("txntype", entityName);
            results.Clear();
            (a as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(name), request, this);

            for (int i = 0; i < results.Size(); ++i)
            {
                AttributeItem t = (AttributeItem)results.Get(i);
                string id = "";

                if (name.Equals("qbSearchDeletedEntities"))
                {
                    if (!InputHelper.IsEmpty(t.GetValue("qb:listid")))
                    {
                        id = t.GetValue("qb:listid");
                    }
                }
                else if (name.Equals("qbSearchDeletedTransactions"))
                {
                    if (!InputHelper.IsEmpty(t.GetValue("qb:txnid")))
                    {
                        id = t.GetValue("qb:txnid");
                    }
                }

                if (objectType.Equals("LineItem"))
                {
                    string linekey = GetIdPrefix();
                    a.SetOutput("deleteby", linekey + "id");
                    a.SetOutput(linekey + "id", id);
                }
                else
                {
                    a.SetOutput("id", id);
                }
                
                a.EmitRow();
            }


            if (objectType.Equals("LineItem"))
            {
                AttributeItem l = a.NewItem();
                l.CopyFrom(a.GetInputs());
                l.SetValue("objecttype", type);
                results.Clear();
                (a as ScriptRunner).RunOperation(new Fym(), l, this);
                for (int i = 0; i < results.Size(); ++i)
                {
                    AttributeItem t = (AttributeItem)results.Get(i);
                    string linekey = GetIdPrefix();
                    a.SetOutput("deleteby", linekey + "id");
                    a.SetOutput(linekey + "id", t.GetValue("qb:id"));
                    a.EmitRow();
                }
            }
        }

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

        public void ReceiveRow(AttributeItem a)
        {
            AttributeItem temp = context.NewItem();
            InputHelper.CopyAttributes(a, temp, false);
            results.Add(temp);
        }
    }
}
