using System.Text.RegularExpressions;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Raw requests: sends a qbXML request as given and returns the response (R), and asks about the
	/// session. The connection string (a) sets the connection settings, as "Name=value" pairs
	/// apart by blanks or ';', a value in quotes when it has blanks. With ParseResponse=True (the
	/// default) a response with an error status becomes a RequestException.
	/// </summary>
	internal class RawRequestConnection : QBConnection
	{
		private bool parse = true;

		public RawRequestConnection(object parent, object owner) : base(owner)
		{
		}

		// Reset
		public void Reset()
		{
			parse = true;
			versionSetting = "";
			ApplyConnectionString("");
		}

		public string Config(string setting)
		{
			return HandleSetting(new ConfigSetting(setting));
		}

		protected internal override string HandleSetting(ConfigSetting option)
		{
			if (option.IsNamed("ParseResponse"))
			{
				if (option.IsRead()) return parse ? "True" : "False";
				parse = option.BoolValue();
				return "";
			}
			return base.HandleSetting(option);
		}

		public void ApplyConnectionString(string connectionString)
		{
			session.companyFile = "";
			session.applicationId = "";
			session.applicationName = "rqo150v";
			session.connectionMode = 2;
			foreach (Match pair in Regex.Matches(connectionString, "(\\w+)\\s*=\\s*(?:\"([^\"]*)\"|([^\\s;]*))"))
			{
				HandleSetting(new ConfigSetting(pair.Groups[1].Value + "=" + pair.Groups[2].Value + pair.Groups[3].Value));
			}
		}

		public string ProcessRequest(string request)
		{
			string response = SendRequest(request);
			if (parse)
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(response);
				foreach (XmlElement responseElement in document.SelectNodes("/*/*/*"))
				{
					int status;
					int.TryParse(responseElement.GetAttribute("statusCode"), out status);
					if (status > 1)
					{
						throw new RequestException(status, responseElement.GetAttribute("statusMessage"));
					}
				}
			}
			return response;
		}

		// The company file of the session (interaction 1; guess).
		public string CompanyFileName()
		{
			return session.SessionInfo(0);
		}

		// The names of the open companies, one a line (interaction 103; guess).
		public string OpenCompanyNames()
		{
			return session.SessionInfo(1);
		}

		// The number of responses of the last request (interaction 104; guess).
		public string ResponseCount()
		{
			return session.SessionInfo(2);
		}
	}
}
