// Stand-in for the point-of-sale package's COM request processor: the company file is the
// "Company Data" of the connection string (see QbStore).
using System;

namespace rqo150v
{
	public class FPX : FPP
	{
		private QbStore store = new QbStore();

		public void G(string appId, string appName)
		{
			store.Open(appName);
		}

		public string c(string connectionString)
		{
			string file = "";
			foreach (string part in (connectionString ?? "").Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && part.Substring(0, eq).Trim().Equals("Company Data", StringComparison.OrdinalIgnoreCase))
				{
					file = part.Substring(eq + 1).Trim();
				}
			}
			return store.Begin(file);
		}

		public string l(string ticket, string request)
		{
			return store.Process(ticket, request);
		}

		public void e(string ticket)
		{
			store.End(ticket);
		}

		public void F()
		{
			store.Close();
		}

		public string S(string ticket)
		{
			return store.File(ticket);
		}

		public short g()
		{
			return store.ResponseIndex;
		}

		public short t()
		{
			return store.ResponseCount;
		}

		public string[] u(string ticket)
		{
			return store.Companies();
		}
	}
}
