using System.Text;

namespace rqo150v
{
    class FyF : QBEntityBase, IQBOperation, IRowReceiver
    {
        public void Run(IScriptContext a)
        {
            context = a;
            request = a.NewItem();
            InputHelper.CopyAttributes(a.GetInputs(), request, false);
            RequestDefaults.AddConnectionSettings(a, request);
            RequestDefaults.AddQBXmlVersion(a, request);

            string operationname = a.GetInput("operationname");
            base.results.Clear();
            (a as ScriptRunner).RunOperation(QBEntityBase.operations.CreateOperation(operationname), request, this);

            S();
        }
        public void S()
        {
            for (int i = 0; i < base.results.Size(); ++i)
            {
                AttributeList l = (AttributeList)base.results.Get(i);
                AttributeList s = ((OpenAttributeItem)context.GetCurrentRow()).GetAttributes();
                s.AddEntries(l.GetEntries());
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
            base.results.Add(temp);
        }
    }
}
