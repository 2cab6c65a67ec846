using System;

namespace rqo150v
{
	/// <summary>
	/// The connection base of the request components: the connection settings, the qbXML version,
	/// the request envelope and the way requests reach the accounting package (bqm).
	/// </summary>
	internal class FRv : FRm
	{
		// the connection settings KH knows
		internal static readonly string[] settings = { "CompanyFile", "ApplicationId", "ApplicationName", "ConnectionMode", "QBXMLVersion", "QBPOS", "QBPOSVersion", "QBPOSComputerName", "QBPOSPractice", "DelayAfterOpen", "PersistentIdleTimeout" };

		protected internal object bqd;
		protected internal bqm bqm = new bqm();
		protected internal string bqp = "";

		public FRv(object owner)
		{
		}

		protected internal virtual string KH(yDH option)
		{
			string result = "";
			if (option.f("CompanyFile"))
			{
				if (option.W()) result = bqm.i;
				else bqm.i = option.l();
			}
			else if (option.f("ApplicationId"))
			{
				if (option.W()) result = bqm.j;
				else bqm.j = option.l();
			}
			else if (option.f("ApplicationName"))
			{
				if (option.W()) result = bqm.k;
				else bqm.k = option.l();
			}
			else if (option.f("ConnectionMode"))
			{
				if (option.W()) result = "" + bqm.l;
				else bqm.l = option.R();
			}
			else if (option.f("QBXMLVersion"))
			{
				if (option.W()) result = Kr();
				else bqp = option.l();
			}
			else if (option.f("QBPOS"))
			{
				if (option.W()) result = bqm.O() ? "True" : "False";
				else bqm.B(option.D());
			}
			else if (option.f("QBPOSVersion"))
			{
				if (option.W()) result = bqm.J();
				else bqm.g(option.l());
			}
			else if (option.f("QBPOSComputerName"))
			{
				if (option.W()) result = bqm.Z();
				else bqm.p(option.l());
			}
			else if (option.f("QBPOSPractice"))
			{
				if (option.W()) result = bqm.rw() ? "True" : "False";
				else bqm.Y(option.D());
			}
			else if (option.f("DelayAfterOpen"))
			{
				if (option.W()) result = "" + bqm.rr();
				else bqm.n(option.R());
			}
			else if (option.f("PersistentIdleTimeout"))
			{
				if (option.W()) result = "" + bqm.rv();
				else bqm.m(option.R());
			}
			return result;
		}

		// takes the connection settings an item holds
		protected internal void Ks(tu input)
		{
			foreach (string name in input.dq())
			{
				if (Array.Exists(settings, s => s.Equals(name, StringComparison.OrdinalIgnoreCase)))
				{
					KH(new yDH(name + "=" + input.dv(name)));
				}
			}
		}

		// whether requests go to the point of sale
		public bool h()
		{
			return bqm.O();
		}

		public void Y(bool pos)
		{
			bqm.B(pos);
		}

		// the qbXML version requests are made in
		protected internal string Kr()
		{
			return bqp.Length > 0 ? bqp : (bqm.O() ? "3.0" : "6.0");
		}

		// whether version is at least min; a regional prefix ("CA2.0") must be the same
		public static bool W(string version, string min)
		{
			string vp = a(version);
			string mp = a(min);
			if (!vp.Equals(mp, StringComparison.OrdinalIgnoreCase) && mp.Length > 0)
			{
				return false;
			}
			double v, m;
			double.TryParse(version.Substring(vp.Length), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
			double.TryParse(min.Substring(mp.Length), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m);
			return v >= m;
		}

		private static string a(string version)
		{
			int i = 0;
			while (i < version.Length && char.IsLetter(version[i]))
			{
				i++;
			}
			return version.Substring(0, i);
		}

		public bool t(string min)
		{
			return W(Kr(), min);
		}

		// the request envelope up to the messages
		protected internal string k(int onError)
		{
			string msgs = bqm.O() ? "QBPOSXML" : "QBXML";
			return "<?xml version=\"1.0\"?><?" + msgs.ToLower() + " version=\"" + Kr() + "\"?><" + msgs + "><" + msgs + "MsgsRq onError=\"" + (onError == 3 ? "stopOnError" : "continueOnError") + "\">";
		}

		protected internal string i()
		{
			string msgs = bqm.O() ? "QBPOSXML" : "QBXML";
			return "</" + msgs + "MsgsRq></" + msgs + ">";
		}

		// sends a request and returns the response
		protected internal string m(string request)
		{
			return bqm.rU(request);
		}

		// opens a persistent connection
		public void Jq()
		{
			bqm.rX();
		}

		public void Js()
		{
			bqm.rP();
		}

		// the connection is to the online edition, whose responses carry a sign-on status (no owner ids, no line items asked for)
		protected internal bool bqo;
		// a status 530 (too many records) of the online edition still returns the records that came
		protected internal bool bqr;
		// the address of a remote connector that keeps iterators between requests
		protected internal string bqj = "";

		protected internal bool a()
		{
			return bqo;
		}

		// the message set of the requests: QBXML, or QBPOSXML in point-of-sale mode
		protected internal string g()
		{
			return bqm.O() ? "QBPOSXML" : "QBXML";
		}

		// the error of a response status
		protected internal FHE f(int status, string message, int source)
		{
			return new FHE(status, message);
		}

		// a status message of the component
		protected internal void V(string status)
		{
			System.Diagnostics.Trace.WriteLine(status);
		}
	}
}
