/*
 * Runs a named operation and emits its returned rows as numbered columns, one output row per
 * returned row. Rows are gathered through ReceiveRow into results. EmitRows then sets id, rowtype
 * and ColumnValue1, ColumnValue2 and so on for each row. The pushtitlecolumns input decides
 * whether rows of type TitleData are emitted or dropped.
 */
using System;
using System.Text;

namespace rqo150v
{
    class Fyk : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext scriptContext)
        {
            context = scriptContext;
            request = scriptContext.NewItem();
            InputHelper.CopyAttributes(scriptContext.GetInputs(), request, false);
            RequestDefaults.AddConnectionSettings(scriptContext, request);
            RequestDefaults.AddQBXmlVersion(scriptContext, request);

            string operationname = scriptContext.GetInput("operationname");
            results.Clear();
            (scriptContext as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(operationname), request, this);

            // Whether to push in the TitleData rows or not.
            // Default is True. If it is false, the TitleData rows will be ignored and not pushed.
            // If this option is true or not specified, the default behavior is to push in the TitleData rows
            
            bool bPushInTitleColumnsFlag = true;
            // The flag is read from the request, which holds a copy of the inputs. An empty value
            // keeps true, and true is also the default passed to ParseBool.
            if ( !InputHelper.IsEmpty(request.GetValue("pushtitlecolumns")) )
            {
                bPushInTitleColumnsFlag = InputHelper.ParseBool(request.GetValue("pushtitlecolumns"), true);
            }

            EmitRows(bPushInTitleColumnsFlag);
        }
        /// <summary>
        /// Walks results in order and writes each kept row's values to the outputs before emitting
        /// it.
        /// </summary>
        public void EmitRows(bool bPushInTitleColumnsFlag)
        {
            for (int i = 0; i < results.Count; ++i)
            {
                AttributeList result = (AttributeList)results[i];
                string type = result.GetValue("qb:rowtype");

                // TitleData rows are the only ones ever skipped, and only when the flag is false.
                if ( type.Equals("TitleData") && bPushInTitleColumnsFlag == false)
                {
                    // skip TitleData rows
                    continue;
                }
                // The id is the row's position in results counting from 1, so skipped rows leave
                // gaps: if row 1 is TitleData and dropped, the first emitted id is "2".
                context.SetOutput("id", (i + 1) + "");
                context.SetOutput("rowtype", type);

                // Column outputs are numbered from 1, so the first value is emitted as
                // ColumnValue1.
                for (int j = 0; j < result.CountValues("column_value"); ++j)
                {
                    context.SetOutput("ColumnValue" + (j + 1), result.GetValueAt("qb:column_value", j + 1));
                }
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
            results.Add(attributes);
        }
    }
}
