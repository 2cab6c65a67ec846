/*
 * Runs the operation named by the operationname input. The request is a copy of the script inputs
 * plus connection settings and a version value. Returned rows are gathered through ReceiveRow, and
 * EmitResults then merges each one into the current output row before emitting it. Run sets
 * context first because EmitResults reads it.
 */
using System.Text;

namespace rqo150v
{
    class FyF : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext scriptContext)
        {
            context = scriptContext;
            request = scriptContext.NewItem();
            // All inputs are copied into the request, so any extra input reaches the named
            // operation as given.
            InputHelper.CopyAttributes(scriptContext.GetInputs(), request, false);
            RequestDefaults.AddConnectionSettings(scriptContext, request);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            string operationname = scriptContext.GetInput("operationname");
            base.results.Clear();
            (scriptContext as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(operationname), request, this);

            EmitResults();
        }
        /// <summary>
        /// Adds each result's entries to the current row's attributes, so one output row is emitted
        /// per returned row.
        /// </summary>
        public void EmitResults()
        {
            for (int i = 0; i < base.results.Count; ++i)
            {
                AttributeList result = (AttributeList)base.results[i];
                // The current row is fetched on every pass, so each emitted row is built on
                // whatever row is current at that moment.
                AttributeList currentRow = ((OpenAttributeItem)context.GetCurrentRow()).GetAttributes();
                currentRow.AddEntries(result.GetEntries());
                context.EmitRow();
            }
        }


        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                     desc='Executes a stored procedure.'>");
            sb.Append("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
            sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
            sb.Append("<output name='id'             desc='Id of the returned entity.' />");
            sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }

        public void ReceiveRow(AttributeItem row)
        {
            AttributeList attributes = ((OpenAttributeItem)row).GetAttributes();
            base.results.Add(attributes);
        }
    }
}
