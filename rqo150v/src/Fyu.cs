using System;
using System.Text;
using System.Security;

namespace rqo150v
{
    class Fyu : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext a)
        {
            context = a;
            request = a.NewItem();
            InputHelper.CopyAttributes(a.GetInputs(), request, false);
            RequestDefaults.AddConnectionSettings(a, request);
            RequestDefaults.AddQBXmlVersion(a, request);

            string user = request.GetValue("user");

            string mergetype = a.GetInput("Type");
            string fromid = a.GetInput("MergeFromId");
            string fromname = a.GetInput("MergeFromName");
            string toid = a.GetInput("MergeToId");
            string toname = a.GetInput("MergeToName");
            string version = request.GetValue("qbxmlversion");

            bool bShipToHandling = InputHelper.ParseBool(a.GetInput("OverwriteDuplicateShipToAddr"), false); 

            if (InputHelper.IsEmpty(fromid) && InputHelper.IsEmpty(fromname))
            {
                throw new QBOperationException("Either the MergeFromId or MergeFromName must be specified.");
            }
            if (InputHelper.IsEmpty(toid) && InputHelper.IsEmpty(toname))
            {
                throw new QBOperationException("Either the MergeToId or MergeToName must be specified.");
            }

            UntypedMap fromtype = setListType(mergetype, fromid, fromname);
            UntypedMap totype = setListType(mergetype, toid, toname);

            StringBuffer rd = new StringBuffer();
            rd.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            rd.Append("<?qbxml version=\"" + version + "\"?>");
            rd.Append("<QBXML><QBXMLMsgsRq onError=\"stopOnError\"><ListMergeRq>");
            rd.Append("<ListMergeType>" + SecurityElement.Escape(mergetype) + "</ListMergeType>");
            rd.Append("<MergeFrom><ListID>" + fromtype.Get("id") + "</ListID><EditSequence>" + fromtype.Get("editsequence") + "</EditSequence></MergeFrom>");
            rd.Append("<MergeTo><ListID>" + totype.Get("id") + "</ListID><EditSequence>" + totype.Get("editsequence") + "</EditSequence></MergeTo>");
            if (InputHelper.ParseInt(SubstringHelper.Split(version, ".")[0], 0) > 8)
            {
                rd.Append("<SameShipAddrOk>" + (bShipToHandling ? "1": "0") + "</SameShipAddrOk>");
            }
            rd.Append("</ListMergeRq></QBXMLMsgsRq></QBXML>");
            request.SetValue("rawxml", rd.ToString());

            results.Clear();
            try
            {
                (a as ScriptRunner).RunOperation(new FmP(), request, this);
                a.SetOutput("success", "True");
            }
            catch (Exception e3)
            {
                a.SetOutput("success", "False");
                a.SetOutput("errormessage", e3.GetBaseException().Message);
            }

            a.EmitRow();
        }
        private UntypedMap setListType(string tabletype, string id, string name)
        {
            UntypedMap type = new UntypedMap();
            AttributeItem t = context.NewItem();
            InputHelper.CopyAttributes(request, t, false);
            if (!InputHelper.IsEmpty(id))
            {
                t.SetValue("id", id);
            }
            if (!InputHelper.IsEmpty(name))
            {
                t.SetValue("name", name);
            }
            string listid = "";
            string editsequence = "";
            AttributeItem[] accts = null;
            if (tabletype.ToLower().Equals("account"))
            {
                accts = (context as ScriptRunner).RunOperationForRows(new Fmo(), t);
            }
            else if (tabletype.ToLower().Equals("customer"))
            {
                accts = (context as ScriptRunner).RunOperationForRows(new FEv(), t);
            }
            else if (tabletype.ToLower().Equals("vendor"))
            {
                accts = (context as ScriptRunner).RunOperationForRows(new Fvk(), t);
            }
            if (accts == null || accts.Length == 0)
            {
                throw new QBOperationException("Could not find " + tabletype + " with " + (InputHelper.IsEmpty(id) ? "Name \'" + name + "\'." : "Id \'" + id + "\'."));
            }
            foreach (AttributeItem u in accts)
            {
                listid = u.GetValue("qb:id");
                editsequence = u.GetValue("qb:editsequence");
            }
            type.Put("id", listid);
            type.Put("editsequence", editsequence);

            return type;
        }

        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info title='ListMerge' description='Merge two Accounts, Customers, or Vendors. Requires QBXML Version 7.0 or higher.' >");
            sb.Append("<input name='Type'                           required='true'      desc='The type of the object to be merged.' values='Account,Customer,Vendor'  />");
            sb.Append("<input name='MergeFromId'                    required='false'     desc='The Id of the object to be merged into another object. Either the name or Id must be specified for the From object.'  />");
            sb.Append("<input name='MergeFromName'                  required='false'     desc='The name of the object to be merged into another object. Either the name or Id must be specified for the From object.'  />");
            sb.Append("<input name='MergeToId'                      required='false'     desc='The Id of the object into which another object is merged. Either the name or Id must be specified for the To object.'  />");
            sb.Append("<input name='MergeToName'                    required='false'     desc='The name of the object into which another object is merged. Either the name or Id must be specified for the To object.'  />");
            sb.Append("<input name='OverwriteDuplicateShipToAddr'   required='false'     desc='If set to true, shipping addresses with the same name will be overwritten with the addresses in the object you are merging to.'  />");
            sb.Append("<output name='Success'       desc='Whether the two objects were successfully merged.'  />");
            sb.Append("<output name='ErrorMessage'  desc='The error message if there is a failure.'  />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }

        public void ReceiveRow(AttributeItem a)
        {
            AttributeList temp = ((OpenAttributeItem)a).GetAttributes();

            results.Add(temp);
        }
    }
}
