using System;
using System.Text;

namespace rqo150v
{
    class Fyk : QBEntityBase, Dk, Fj
    {
        public void K(lF a)
        {
            context = a;
            request = a.dK();
            Hu.W(a.dd(), request, false);
            FFi.n(a, request);
            FFi.f(a, request);

            string operationname = a.sw("operationname");
            results.Clear();
            (a as ly).r(QBEntityBase.operations.k(operationname), request, this);

            // Whether to push in the TitleData rows or not.
            // Default is True. If it is false, the TitleData rows will be ignored and not pushed.
            // If this option is true or not specified, the default behavior is to push in the TitleData rows
            
            bool bPushInTitleColumnsFlag = true;
            if ( !Hu.Fo(request.dv("pushtitlecolumns")) )
            {
                bPushInTitleColumnsFlag = Hu.h(request.dv("pushtitlecolumns"), true);
            }

            O(bPushInTitleColumnsFlag);
        }
        public void O(bool bPushInTitleColumnsFlag)
        {
            for (int i = 0; i < results.S(); ++i)
            {
                ll l = (ll)results.U(i);
                string type = l.g("qb:rowtype");

                if ( type.Equals("TitleData") && bPushInTitleColumnsFlag == false)
                {
                    // skip TitleData rows
                    continue;
                }
                context.su("id", (i + 1) + "");
                context.su("rowtype", type);

                for (int j = 0; j < l.Y("column_value"); ++j)
                {
                    context.su("ColumnValue" + (j + 1), l.S("qb:column_value", j + 1));
                }
                context.dx();
            }
        }


        public string o()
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

        public void s(tu a)
        {
            ll temp = ((tE)a).l();
            results.Add(temp);
        }
    }
}
