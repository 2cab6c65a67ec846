using System;
using System.Text;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Sends a raw qbXML request (rawxml) and emits one row per returned record, each element of
	/// the record under its name with the prefix "qb:" (aggregates as their XML). A response with
	/// an error status becomes a RequestException.
	/// </summary>
	internal class FmP : IQBOperation
	{
		public void Run(IScriptContext a)
		{
			string raw = a.GetInput("rawxml");
			if (InputHelper.IsEmpty(raw))
			{
				throw new QBOperationException("The rawxml input must be specified.");
			}
			QBConnection connection = new QBConnection(null);
			connection.ApplyConnectionSettings(a.GetInputs());
			XmlDocument response = new XmlDocument();
			response.LoadXml(connection.SendRequest(raw));
			int max = InputHelper.ParseInt(a.GetInput("maxresults"), 0);
			int count = 0;
			foreach (XmlNode msgs in response.DocumentElement.ChildNodes)
			{
				foreach (XmlNode rs in msgs.ChildNodes)
				{
					XmlElement e = rs as XmlElement;
					if (e == null)
					{
						continue;
					}
					int status = InputHelper.ParseInt(e.GetAttribute("statusCode"), 0);
					if (status > 1)
					{
						throw new RequestException(status, e.GetAttribute("statusMessage"));
					}
					bool records = false;
					foreach (XmlNode r in e.ChildNodes)
					{
						if (r is XmlElement && r.Name.EndsWith("Ret"))
						{
							records = true;
							if (max > 0 && count == max)
							{
								return;
							}
							b(a, (XmlElement)r);
							count++;
						}
					}
					if (!records && e.HasChildNodes)
					{
						b(a, e);
					}
				}
			}
		}

		private void b(IScriptContext a, XmlElement record)
		{
			foreach (XmlNode c in record.ChildNodes)
			{
				if (c is XmlElement)
				{
					bool leaf = true;
					foreach (XmlNode g in c.ChildNodes)
					{
						leaf &= !(g is XmlElement);
					}
					a.SetOutput("qb:" + c.Name.ToLower() + "#", leaf ? c.InnerText : c.InnerXml);
				}
			}
			a.EmitRow();
		}

		public string GetDescription()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info desc='Sends a raw qbXML request and returns the records of its response.'>");
			sb.Append("<input name='rawxml' desc='The qbXML request.' required='true' />");
			sb.Append("<input name='maxresults' desc='The most records to return.' />");
			sb.Append("<output name='qb:*' desc='The elements of each returned record.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}
	}
}
