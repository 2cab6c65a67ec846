using System.Text;

namespace rqo150v
{
    class FyF : FFj, Dk, Fj
    {
        public void K(lF a)
        {
            bgh = a;
            y = a.dK();
            Hu.W(a.dd(), y, false);
            FFi.n(a, y);
            FFi.f(a, y);

            string operationname = a.sw("operationname");
            base.S.Clear();
            (a as ly).r(FFj.bgj.k(operationname), y, this);

            S();
        }
        public void S()
        {
            for (int i = 0; i < base.S.S(); ++i)
            {
                ll l = (ll)base.S.U(i);
                ll s = ((tE)bgh.dN()).l();
                s.m(l.k());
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
            base.S.Add(temp);
        }
    }
}
