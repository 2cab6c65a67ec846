// Stand-in for the point-of-sale package's COM request processor interface.
using System;

namespace rqo150v
{
	public interface FPP
	{
		void G(string appId, string appName);

		string c(string connectionString);

		string l(string ticket, string request);

		void e(string ticket);

		void F();

		string S(string ticket);

		short g();

		short t();

		string[] u(string ticket);
	}
}
