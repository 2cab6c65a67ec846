using System.Text;

namespace rqo150v
{
    class FyE : FFj, Dk
    {
        public void K(lF a)
        {
            y = a.dK();

            FFi.n(a, y);
            FFi.f(a, y);

            (a as ly).sr(new FWE(), y);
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
