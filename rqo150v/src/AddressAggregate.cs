using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// An address aggregate (Name, Addr1..Addr5, City, State, PostalCode, Country, Note, DefaultShipTo)
	/// read from and written as its inner XML, elements in qbXML order.
	/// </summary>
	internal sealed class AddressAggregate
	{
		private static readonly string[] order = { "Name", "Addr1", "Addr2", "Addr3", "Addr4", "Addr5", "City", "State", "PostalCode", "Country", "Note", "DefaultShipTo" };
		private Dictionary<string, string> parts = new Dictionary<string, string>();

		/// <summary>
		/// Loads the aggregate from its inner XML.
		/// </summary>
		public void Load(string xml)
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

		public string ToXml()
		{
			string xml = "";
			foreach (string name in order)
			{
				string value;
				if (parts.TryGetValue(name, out value) && value.Length > 0)
				{
					xml += "<" + name + ">" + XmlPathDocument.Escape(value) + "</" + name + ">";
				}
			}
			return xml;
		}

		/// <summary>
		/// "Part=value" sets a part, "Part" reads it.
		/// </summary>
		public string Part(string setting)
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
		public string Addr1()
		{
			return Part("Addr1");
		}

		public string Addr2()
		{
			return Part("Addr2");
		}

		public string Addr3()
		{
			return Part("Addr3");
		}

		public string Addr4()
		{
			return Part("Addr4");
		}

		public void SetAddr1(string value)
		{
			parts["Addr1"] = value;
		}

		public void SetAddr2(string value)
		{
			parts["Addr2"] = value;
		}

		public void SetAddr3(string value)
		{
			parts["Addr3"] = value;
		}

		public void SetAddr4(string value)
		{
			parts["Addr4"] = value;
		}

		public void SetAddr5(string value)
		{
			parts["Addr5"] = value;
		}

		public void SetCity(string value)
		{
			parts["City"] = value;
		}

		public void SetState(string value)
		{
			parts["State"] = value;
		}

		public void SetPostalCode(string value)
		{
			parts["PostalCode"] = value;
		}

		public void SetCountry(string value)
		{
			parts["Country"] = value;
		}

		public void SetNote(string value)
		{
			parts["Note"] = value;
		}
	}
}
