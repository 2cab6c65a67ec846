using System;
using System.Text;

namespace rqo150v
{
    class Fyk : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext a)
        {
            context = a;
            request = a.NewItem();
            InputHelper.CopyAttributes(a.GetInputs(), request, false);
            RequestDefaults.AddConnectionSettings(a, request);
            RequestDefaults.AddQBXmlVersion(a, request);

            string operationname = a.GetInput("operationname");
            results.Clear();
            (a as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(operationname), request, this);

            // Whether to push in the TitleData rows or not.
            // Default is True. If it is false, the TitleData rows will be ignored and not pushed.
            // If this option is true or not specified, the default behavior is to push in the TitleData rows
            
            bool bPushInTitleColumnsFlag = true;
            if ( !InputHelper.IsEmpty(request.GetValue("pushtitlecolumns")) )
            {
                bPushInTitleColumnsFlag = InputHelper.ParseBool(request.GetValue("pushtitlecolumns"), true);
            }

            O(bPushInTitleColumnsFlag);
        }
        public void O(bool bPushInTitleColumnsFlag)
        {
            for (int i = 0; i < results.Size(); ++i)
            {
                AttributeList l = (AttributeList)results.Get(i);
                string type = l.GetValue("qb:rowtype");

                if ( type.Equals("TitleData") && bPushInTitleColumnsFlag == false)
                {
                    // skip TitleData rows
                    continue;
                }
                context.SetOutput("id", (i + 1) + "");
                context.SetOutput("rowtype", type);

                for (int j = 0; j < l.CountValues("column_value"); ++j)
                {
                    context.SetOutput("ColumnValue" + (j + 1), l.GetValueAt("qb:column_value", j + 1));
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

        public void ReceiveRow(AttributeItem a)
        {
            AttributeList temp = ((OpenAttributeItem)a).GetAttributes();
            results.Add(temp);
        }
    }
}
