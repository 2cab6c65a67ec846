using System;

namespace rqo150v
{
	/// <summary>
	/// The connection base of the request components: the connection settings, the qbXML version,
	/// the request envelope and the way requests reach the accounting package (SessionManager).
	/// </summary>
	internal class QBConnection : ComponentBase
	{
		// the connection settings HandleSetting knows
		internal static readonly string[] settings = { "CompanyFile", "ApplicationId", "ApplicationName", "ConnectionMode", "QBXMLVersion", "QBPOS", "QBPOSVersion", "QBPOSComputerName", "QBPOSPractice", "DelayAfterOpen", "PersistentIdleTimeout" };

		protected internal object owner;
		protected internal SessionManager session = new SessionManager();
		protected internal string versionSetting = "";

		public QBConnection(object owner)
		{
		}

		protected internal virtual string HandleSetting(ConfigSetting option)
		{
			string result = "";
			if (option.IsNamed("CompanyFile"))
			{
				if (option.IsRead()) result = session.companyFile;
				else session.companyFile = option.Value();
			}
			else if (option.IsNamed("ApplicationId"))
			{
				if (option.IsRead()) result = session.applicationId;
				else session.applicationId = option.Value();
			}
			else if (option.IsNamed("ApplicationName"))
			{
				if (option.IsRead()) result = session.applicationName;
				else session.applicationName = option.Value();
			}
			else if (option.IsNamed("ConnectionMode"))
			{
				if (option.IsRead()) result = "" + session.connectionMode;
				else session.connectionMode = option.IntValue();
			}
			else if (option.IsNamed("QBXMLVersion"))
			{
				if (option.IsRead()) result = QBXMLVersion();
				else versionSetting = option.Value();
			}
			else if (option.IsNamed("QBPOS"))
			{
				if (option.IsRead()) result = session.IsPointOfSale() ? "True" : "False";
				else session.SetPointOfSale(option.BoolValue());
			}
			else if (option.IsNamed("QBPOSVersion"))
			{
				if (option.IsRead()) result = session.PointOfSaleVersion();
				else session.SetPointOfSaleVersion(option.Value());
			}
			else if (option.IsNamed("QBPOSComputerName"))
			{
				if (option.IsRead()) result = session.ComputerName();
				else session.SetComputerName(option.Value());
			}
			else if (option.IsNamed("QBPOSPractice"))
			{
				if (option.IsRead()) result = session.IsPractice() ? "True" : "False";
				else session.SetPractice(option.BoolValue());
			}
			else if (option.IsNamed("DelayAfterOpen"))
			{
				if (option.IsRead()) result = "" + session.DelayAfterOpen();
				else session.SetDelayAfterOpen(option.IntValue());
			}
			else if (option.IsNamed("PersistentIdleTimeout"))
			{
				if (option.IsRead()) result = "" + session.IdleTimeout();
				else session.SetIdleTimeout(option.IntValue());
			}
			return result;
		}

		// takes the connection settings an item holds
		protected internal void ApplyConnectionSettings(AttributeItem input)
		{
			foreach (string name in input.GetNames())
			{
				if (Array.Exists(settings, s => s.Equals(name, StringComparison.OrdinalIgnoreCase)))
				{
					HandleSetting(new ConfigSetting(name + "=" + input.GetValue(name)));
				}
			}
		}

		// whether requests go to the point of sale
		public bool IsPointOfSale()
		{
			return session.IsPointOfSale();
		}

		public void SetPointOfSale(bool pos)
		{
			session.SetPointOfSale(pos);
		}

		// the qbXML version requests are made in
		protected internal string QBXMLVersion()
		{
			return versionSetting.Length > 0 ? versionSetting : (session.IsPointOfSale() ? "3.0" : "6.0");
		}

		// whether version is at least min; a regional prefix ("CA2.0") must be the same
		public static bool IsAtLeast(string version, string min)
		{
			string versionPrefix = VersionPrefix(version);
			string minPrefix = VersionPrefix(min);
			if (!versionPrefix.Equals(minPrefix, StringComparison.OrdinalIgnoreCase) && minPrefix.Length > 0)
			{
				return false;
			}
			double versionNumber, minNumber;
			double.TryParse(version.Substring(versionPrefix.Length), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out versionNumber);
			double.TryParse(min.Substring(minPrefix.Length), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out minNumber);
			return versionNumber >= minNumber;
		}

		private static string VersionPrefix(string version)
		{
			int i = 0;
			while (i < version.Length && char.IsLetter(version[i]))
			{
				i++;
			}
			return version.Substring(0, i);
		}

		public bool IsVersionAtLeast(string min)
		{
			return IsAtLeast(QBXMLVersion(), min);
		}

		// the request envelope up to the messages
		protected internal string EnvelopeStart(int onError)
		{
			string msgs = session.IsPointOfSale() ? "QBPOSXML" : "QBXML";
			return "<?xml version=\"1.0\"?><?" + msgs.ToLower() + " version=\"" + QBXMLVersion() + "\"?><" + msgs + "><" + msgs + "MsgsRq onError=\"" + (onError == 3 ? "stopOnError" : "continueOnError") + "\">";
		}

		protected internal string EnvelopeEnd()
		{
			string msgs = session.IsPointOfSale() ? "QBPOSXML" : "QBXML";
			return "</" + msgs + "MsgsRq></" + msgs + ">";
		}

		// sends a request and returns the response
		protected internal string SendRequest(string request)
		{
			return session.ProcessRequest(request);
		}

		// opens a persistent connection
		public void OpenConnection()
		{
			session.Open();
		}

		public void CloseConnection()
		{
			session.Close();
		}

		// the connection is to the online edition, whose responses carry a sign-on status (no owner ids, no line items asked for)
		protected internal bool onlineEdition;
		// a status 530 (too many records) of the online edition still returns the records that came
		protected internal bool acceptPartialResults;
		// the address of a remote connector that keeps iterators between requests
		protected internal string remoteConnectorAddress = "";

		protected internal bool IsOnlineEdition()
		{
			return onlineEdition;
		}

		// the message set of the requests: QBXML, or QBPOSXML in point-of-sale mode
		protected internal string MessageSetName()
		{
			return session.IsPointOfSale() ? "QBPOSXML" : "QBXML";
		}

		// the error of a response status
		protected internal RequestException StatusError(int status, string message, int source)
		{
			return new RequestException(status, message);
		}

		// a status message of the component
		protected internal void TraceStatus(string status)
		{
			System.Diagnostics.Trace.WriteLine(status);
		}
	}
}
