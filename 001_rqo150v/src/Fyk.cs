using System;
using System.Text;

namespace rqo150v
{
    class Fyk : FFj, Dk, Fj
    {
        public void K(lF a)
        {
            bgh = a;
            y = a.dK();
            Hu.W(a.dd(), y, false);
            FFi.n(a, y);
            FFi.f(a, y);

            string operationname = a.sw("operationname");
            S.Clear();
            (a as ly).r(FFj.bgj.k(operationname), y, this);

            // Whether to push in the TitleData rows or not.
            // Default is True. If it is false, the TitleData rows will be ignored and not pushed.
            // If this option is true or not specified, the default behavior is to push in the TitleData rows
            
            bool bPushInTitleColumnsFlag = true;
            if ( !Hu.Fo(y.dv("pushtitlecolumns")) )
            {
                bPushInTitleColumnsFlag = Hu.h(y.dv("pushtitlecolumns"), true);
            }

            O(bPushInTitleColumnsFlag);
        }
        public void O(bool bPushInTitleColumnsFlag)
        {
            for (int i = 0; i < S.S(); ++i)
            {
                ll l = (ll)S.U(i);
                string type = l.g("qb:rowtype");

                if ( type.Equals("TitleData") && bPushInTitleColumnsFlag == false)
                {
                    // skip TitleData rows
                    continue;
                }
                bgh.su("id", (i + 1) + "");
                bgh.su("rowtype", type);

                for (int j = 0; j < l.Y("column_value"); ++j)
                {
                    bgh.su("ColumnValue" + (j + 1), l.S("qb:column_value", j + 1));
                }
                bgh.dx();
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
            S.Add(temp);
        }
    }
}
