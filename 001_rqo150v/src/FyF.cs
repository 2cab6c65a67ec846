using System.Text;

namespace rqo150v
{
    class FyF : QBEntityBase, Dk, Fj
    {
        public void K(lF a)
        {
            context = a;
            request = a.dK();
            Hu.W(a.dd(), request, false);
            FFi.n(a, request);
            FFi.f(a, request);

            string operationname = a.sw("operationname");
            base.results.Clear();
            (a as ly).r(QBEntityBase.operations.k(operationname), request, this);

            S();
        }
        public void S()
        {
            for (int i = 0; i < base.results.S(); ++i)
            {
                ll l = (ll)base.results.U(i);
                ll s = ((tE)context.dN()).l();
                s.m(l.k());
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
            base.results.Add(temp);
        }
    }
}
