using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// What the generic operations put into every request item: the connection settings and the
	/// qbXML version the accounting package supports.
	/// </summary>
	internal static class FFi
	{
		// copies the connection settings (_connection) into the request, where it lacks them
		public static void n(lF a, tu y)
		{
			tu conn = ((WS)a.sL("language.service")).sd("_connection");
			foreach (string name in conn.dq())
			{
				if (y.ds(name) == 0)
				{
					y.dK(name, conn.dv(name));
				}
			}
		}

		// the qbXML version: as given, or the newest the accounting package supports
		public static void f(lF a, tu y)
		{
			if (Hu.Fo(y.dv("qbxmlversion")))
			{
				y.dK("qbxmlversion", new Fyy().O(a, y));
			}
		}

		// the connection settings as a connection string
		public static string c(lF a)
		{
			tu conn = ((WS)a.sL("language.service")).sd("_connection");
			StringBuilder sb = new StringBuilder();
			foreach (string name in conn.dq())
			{
				sb.Append(name).Append("=").Append(conn.dv(name)).Append(";");
			}
			return sb.ToString();
		}

		// the pseudo columns: the inputs, echoed on every row
		public static void e(tu W, lF a)
		{
			Hu.W(a.dd(), W, false);
		}
	}
}
