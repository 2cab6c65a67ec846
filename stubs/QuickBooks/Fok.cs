// Stand-in for the accounting package's COM request processor (desktop): answers qbXML from
// the records of the company file named at BeginSession (see QbStore).
using System;

namespace rqo150v
{
	public class Fok : Foy
	{
		private QbStore store = new QbStore();

		public void V(string appId, string appName)
		{
			store.Open(appName);
		}

		public string t(string companyFile, FoF mode)
		{
			return store.Begin(companyFile);
		}

		public string r(string ticket, string request)
		{
			return store.Process(ticket, request);
		}

		public void R(string ticket)
		{
			store.End(ticket);
		}

		public void k()
		{
			store.Close();
		}

		public string o(string ticket)
		{
			return store.File(ticket);
		}

		public short T()
		{
			return store.ResponseIndex;
		}

		public short w()
		{
			return store.ResponseCount;
		}

		public string[] c(string ticket)
		{
			return store.Companies();
		}
	}
}
