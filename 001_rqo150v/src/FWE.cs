using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// Tests the connection: opens a session on the company file and ends it.
	/// </summary>
	internal class FWE : Dk
	{
		public void K(lF a)
		{
			FRv connection = new FRv(null);
			connection.Ks(a.dd());
			connection.Jq();
			connection.Js();
			a.su("success", "True");
			a.dx();
		}

		public string o()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info desc='Opens and closes a session with the accounting package.'>");
			sb.Append("<output name='success' desc='Whether the test was successful.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}
	}
}
