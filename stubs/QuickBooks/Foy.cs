// Stand-in for the accounting package's COM request processor interface (desktop).
using System;

namespace rqo150v
{
	public interface Foy
	{
		void V(string appId, string appName);

		string t(string companyFile, FoF mode);

		string r(string ticket, string request);

		void R(string ticket);

		void k();

		string o(string ticket);

		short T();

		short w();

		string[] c(string ticket);
	}
}
