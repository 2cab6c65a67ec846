/*
 * Deletes one record selected by the id input, and picks the backend operation from the inherited
 * objectType and entityName. The id is checked before Initialize runs. The request then gets a
 * version value and fields that depend on the object type. The chosen operation runs with this
 * instance as row receiver, and afterwards a single output row echoes the input id back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace rqo150v
{
    class FFz : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext scriptContext)
        {
            // An empty id fails before any request is built, so no operation is created or run.
            if (InputHelper.IsEmpty(scriptContext.GetInput("id")))
            {
                throw new QBOperationException("The Id must be specified to perform a delete.");
            }

            Initialize(scriptContext);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            string name = "";
            // Known types get an entity-specific operation name, e.g. entityName "Customer" gives
            // "qbDeleteCustomer", and the id is passed straight through.
            if (objectType.Equals("KnownList") || objectType.Equals("KnownTransaction"))
            {
                name = "qbDelete" + entityName;
                request.SetValue("id", scriptContext.GetInput("id"));
            }
            else if (objectType.Equals("List") || objectType.Equals("Transaction"))
            {
                // Generic lists and transactions share one delete operation. The kind travels as
                // "List" or "Txn" in objecttype and the entity as objectname.
                name = "qbDelete";
                if (objectType.Equals("List"))
                {
                    request.SetValue("objecttype", "List");
                }
                else
                {
                    request.SetValue("objecttype", "Txn");
                }
                request.SetValue("objectname", entityName);
            }
            else if (objectType.Equals("LineItem"))
            {
                // Line items are removed through an update of the parent record: the composite id
                // is split and the line behavior is set to DELETE.
                name = "qbUpdate" + entityName;
                ParseCompositeId(scriptContext.GetInput("id"));
                SetLineBehaviors(scriptContext, "DELETE");
            }

            // Any other object type, OtherCollection included, leaves name empty and ends here.
            if (InputHelper.IsEmpty(name))
            {
                throw new QBOperationException("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.");
            }
            // Results are cleared so that rows from an earlier run of this instance are not kept.
            results.Clear();
            (scriptContext as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(name), request, this);

            // The output id is the input id; nothing from the returned rows is read here.
            scriptContext.SetOutput("id", scriptContext.GetInput("id"));
            scriptContext.EmitRow();
        }

        /// <summary>
        /// Returns the static descriptor block that lists the inputs and outputs this operation
        /// declares.
        /// </summary>
        public string GetDescription()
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

        /// <summary>
        /// Keeps the attribute list of each returned row in results.
        /// </summary>
        public void ReceiveRow(AttributeItem row)
        {
            AttributeList attributes = ((OpenAttributeItem)row).GetAttributes();

            results.Add(attributes);
        }
    }
}
