using System.Text;

namespace rqo150v
{
    class FyE : QBEntityBase, Dk
    {
        public void K(lF a)
        {
            request = a.dK();

            FFi.n(a, request);
            FFi.f(a, request);

            (a as ly).sr(new FWE(), request);
        }

        public string o()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                     desc='Test the connection to see if we can communicate with QuickBooks.'>");
            sb.Append("<output name='success'        desc='Whether the test was successful or not.' />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }
    }
}
