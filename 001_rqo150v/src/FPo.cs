using System;

namespace rqo150v
{
	/// <summary>
	/// A request processor of the accounting package: FoD for the desktop package, FPz for the
	/// point of sale. Failures are recorded (HP code, Hu message), not thrown.
	/// </summary>
	internal interface FPo
	{
		void Hy();

		void NG(string appId, string appName);

		string NF(string companyFile, int openMode);

		string NE(string ticket, string request);

		void xF(string ticket);

		void Hq();

		string xE(string ticket);

		short Ho();

		string xM(string ticket);

		void Hd(string computerName);

		void HN(string version);

		void Hb(bool practice);

		string Hu();

		int HP();
	}
}
