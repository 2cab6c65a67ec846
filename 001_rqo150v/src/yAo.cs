using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An address aggregate (Name, Addr1..Addr5, City, State, PostalCode, Country, Note, DefaultShipTo)
	/// read from and written as its inner XML, elements in qbXML order.
	/// </summary>
	internal sealed class yAo
	{
		private static readonly string[] order = { "Name", "Addr1", "Addr2", "Addr3", "Addr4", "Addr5", "City", "State", "PostalCode", "Country", "Note", "DefaultShipTo" };
		private Dictionary<string, string> parts = new Dictionary<string, string>();

		/// <summary>
		/// Loads the aggregate from its inner XML.
		/// </summary>
		public void a(string xml)
		{
			parts.Clear();
			if (string.IsNullOrEmpty(xml))
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml("<a>" + xml + "</a>");
			foreach (XmlNode child in document.DocumentElement.ChildNodes)
			{
				if (child is XmlElement)
				{
					parts[child.Name] = child.InnerText;
				}
			}
		}

		public string W()
		{
			string xml = "";
			foreach (string name in order)
			{
				string value;
				if (parts.TryGetValue(name, out value) && value.Length > 0)
				{
					xml += "<" + name + ">" + FHg.k(value) + "</" + name + ">";
				}
			}
			return xml;
		}

		/// <summary>
		/// "Part=value" sets a part, "Part" reads it.
		/// </summary>
		public string c(string setting)
		{
			int equals = setting.IndexOf('=');
			if (equals < 0)
			{
				string value;
				return parts.TryGetValue(setting, out value) ? value : "";
			}
			parts[setting.Substring(0, equals)] = setting.Substring(equals + 1);
			return "";
		}

		/// <summary>
		/// O(), Q(), Y() and f() read the first four lines.
		/// </summary>
		public string O()
		{
			return c("Addr1");
		}

		public string Q()
		{
			return c("Addr2");
		}

		public string Y()
		{
			return c("Addr3");
		}

		public string f()
		{
			return c("Addr4");
		}

		public void D(string value)
		{
			parts["Addr1"] = value;
		}

		public void S(string value)
		{
			parts["Addr2"] = value;
		}

		public void Y(string value)
		{
			parts["Addr3"] = value;
		}

		public void i(string value)
		{
			parts["Addr4"] = value;
		}

		public void Q(string value)
		{
			parts["Addr5"] = value;
		}

		public void f(string value)
		{
			parts["City"] = value;
		}

		public void h(string value)
		{
			parts["State"] = value;
		}

		public void t(string value)
		{
			parts["PostalCode"] = value;
		}

		public void U(string value)
		{
			parts["Country"] = value;
		}

		public void O(string value)
		{
			parts["Note"] = value;
		}
	}
}
