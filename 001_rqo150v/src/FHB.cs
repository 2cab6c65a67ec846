using System.Text.RegularExpressions;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Raw requests: sends a qbXML request as given and returns the response (R), and asks about the
	/// session. The connection string (a) sets the connection settings, as "Name=value" pairs
	/// apart by blanks or ';', a value in quotes when it has blanks. With ParseResponse=True (the
	/// default) a response with an error status becomes an FHE.
	/// </summary>
	internal class FHB : FRv
	{
		private bool parse = true;

		public FHB(object parent, object owner) : base(owner)
		{
		}

		// Reset
		public void xN()
		{
			parse = true;
			bqp = "";
			a("");
		}

		public string n(string setting)
		{
			return KH(new yDH(setting));
		}

		protected internal override string KH(yDH option)
		{
			if (option.f("ParseResponse"))
			{
				if (option.W()) return parse ? "True" : "False";
				parse = option.D();
				return "";
			}
			return base.KH(option);
		}

		public void a(string connectionString)
		{
			bqm.i = "";
			bqm.j = "";
			bqm.k = "rqo150v";
			bqm.l = 2;
			foreach (Match pair in Regex.Matches(connectionString, "(\\w+)\\s*=\\s*(?:\"([^\"]*)\"|([^\\s;]*))"))
			{
				KH(new yDH(pair.Groups[1].Value + "=" + pair.Groups[2].Value + pair.Groups[3].Value));
			}
		}

		public string R(string request)
		{
			string response = m(request);
			if (parse)
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(response);
				foreach (XmlElement rs in document.SelectNodes("/*/*/*"))
				{
					int status;
					int.TryParse(rs.GetAttribute("statusCode"), out status);
					if (status > 1)
					{
						throw new FHE(status, rs.GetAttribute("statusMessage"));
					}
				}
			}
			return response;
		}

		// The company file of the session (interaction 1; guess).
		public string Jn()
		{
			return bqm.rK(0);
		}

		// The names of the open companies, one a line (interaction 103; guess).
		public string JL()
		{
			return bqm.rK(1);
		}

		// The number of responses of the last request (interaction 104; guess).
		public string Jx()
		{
			return bqm.rK(2);
		}
	}
}
