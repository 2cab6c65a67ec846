/*
 * Merges two list records of one type, given by the Type input. Each side is resolved by id or
 * name through a lookup operation chosen by Type, which yields its id and edit sequence. These
 * values, with the merge type and version, form a raw XML merge request that FmP runs. Missing
 * inputs and failed lookups throw, while a failure of the merge itself is reported as success
 * False with the innermost error message. Either way, one output row is emitted.
 */
using System;
using System.Text;
using System.Security;
using System.Collections;

namespace rqo150v
{
    class Fyu : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext scriptContext)
        {
            context = scriptContext;
            request = scriptContext.NewItem();
            InputHelper.CopyAttributes(scriptContext.GetInputs(), request, false);
            RequestDefaults.AddConnectionSettings(scriptContext, request);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            string user = request.GetValue("user");

            string mergetype = scriptContext.GetInput("Type");
            string fromid = scriptContext.GetInput("MergeFromId");
            string fromname = scriptContext.GetInput("MergeFromName");
            string toid = scriptContext.GetInput("MergeToId");
            string toname = scriptContext.GetInput("MergeToName");
            string version = request.GetValue("qbxmlversion");

            // ParseBool is given false as its default for this flag.
            bool bShipToHandling = InputHelper.ParseBool(scriptContext.GetInput("OverwriteDuplicateShipToAddr"), false); 

            // Each side needs an id or a name; if both are given, both go into the lookup request.
            if (InputHelper.IsEmpty(fromid) && InputHelper.IsEmpty(fromname))
            {
                throw new QBOperationException("Either the MergeFromId or MergeFromName must be specified.");
            }
            if (InputHelper.IsEmpty(toid) && InputHelper.IsEmpty(toname))
            {
                throw new QBOperationException("Either the MergeToId or MergeToName must be specified.");
            }

            // Both lookups run before the try block, so a record that cannot be found raises an
            // error instead of reporting success False.
            Hashtable fromtype = setListType(mergetype, fromid, fromname);
            Hashtable totype = setListType(mergetype, toid, toname);

            StringBuffer mergeXml = new StringBuffer();
            mergeXml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            mergeXml.Append("<?qbxml version=\"" + version + "\"?>");
            mergeXml.Append("<QBXML><QBXMLMsgsRq onError=\"stopOnError\"><ListMergeRq>");
            mergeXml.Append("<ListMergeType>" + SecurityElement.Escape(mergetype) + "</ListMergeType>");
            mergeXml.Append("<MergeFrom><ListID>" + fromtype["id"] + "</ListID><EditSequence>" + fromtype["editsequence"] + "</EditSequence></MergeFrom>");
            mergeXml.Append("<MergeTo><ListID>" + totype["id"] + "</ListID><EditSequence>" + totype["editsequence"] + "</EditSequence></MergeTo>");
            // The ship-address element is sent only when the major version is above 8. "13.0"
            // gives 13 and adds it, "8.0" leaves it out, and a major part that ParseInt cannot
            // read counts as 0 and also leaves it out.
            if (InputHelper.ParseInt(SubstringHelper.Split(version, ".")[0], 0) > 8)
            {
                mergeXml.Append("<SameShipAddrOk>" + (bShipToHandling ? "1": "0") + "</SameShipAddrOk>");
            }
            mergeXml.Append("</ListMergeRq></QBXMLMsgsRq></QBXML>");
            request.SetValue("rawxml", mergeXml.ToString());

            results.Clear();
            // Only failures of the merge run are caught here; the output row below is emitted in
            // both cases.
            try
            {
                (scriptContext as ScriptRunner).RunOperation(new FmP(), request, this);
                scriptContext.SetOutput("success", "True");
            }
            catch (Exception ex)
            {
                scriptContext.SetOutput("success", "False");
                // GetBaseException gives the innermost exception, so the message reports the root
                // cause rather than a wrapper.
                scriptContext.SetOutput("errormessage", ex.GetBaseException().Message);
            }

            scriptContext.EmitRow();
        }
        /// <summary>
        /// Looks up one record for the merge and returns a table holding its "id" and
        /// "editsequence". The lookup request copies the merge request's attributes, so connection
        /// settings and inputs carry over, and the id or name is set on top.
        /// </summary>
        private Hashtable setListType(string tabletype, string id, string name)
        {
            Hashtable type = new Hashtable();
            AttributeItem searchRequest = context.NewItem();
            InputHelper.CopyAttributes(request, searchRequest, false);
            if (!InputHelper.IsEmpty(id))
            {
                searchRequest.SetValue("id", id);
            }
            if (!InputHelper.IsEmpty(name))
            {
                searchRequest.SetValue("name", name);
            }
            string listid = "";
            string editsequence = "";
            AttributeItem[] matches = null;
            // Type is compared case-insensitively, so "customer" and "Customer" pick the same
            // lookup. Any other value leaves matches null and throws below.
            if (tabletype.ToLower().Equals("account"))
            {
                matches = (context as ScriptRunner).RunOperationForRows(new Fmo(), searchRequest);
            }
            else if (tabletype.ToLower().Equals("customer"))
            {
                matches = (context as ScriptRunner).RunOperationForRows(new FEv(), searchRequest);
            }
            else if (tabletype.ToLower().Equals("vendor"))
            {
                matches = (context as ScriptRunner).RunOperationForRows(new Fvk(), searchRequest);
            }
            // Zero matches throws. The message names the Name when no id was given and the Id
            // otherwise.
            if (matches == null || matches.Length == 0)
            {
                throw new QBOperationException("Could not find " + tabletype + " with " + (InputHelper.IsEmpty(id) ? "Name \'" + name + "\'." : "Id \'" + id + "\'."));
            }
            // When several rows match, the id and edit sequence of the last one are used.
            foreach (AttributeItem match in matches)
            {
                listid = match.GetValue("qb:id");
                editsequence = match.GetValue("qb:editsequence");
            }
            type["id"] = listid;
            type["editsequence"] = editsequence;

            return type;
        }

        /// <summary>
        /// Returns the static descriptor for the merge inputs and the Success and ErrorMessage
        /// outputs.
        /// </summary>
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

        public void ReceiveRow(AttributeItem row)
        {
            AttributeList attributes = ((OpenAttributeItem)row).GetAttributes();

            results.Add(attributes);
        }
    }
}
