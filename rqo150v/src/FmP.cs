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
		public void Run(IScriptContext context)
		{
			string raw = context.GetInput("rawxml");
			if (InputHelper.IsEmpty(raw))
			{
				throw new QBOperationException("The rawxml input must be specified.");
			}
			// Connection settings come from all of the inputs, not only from named connection
			// inputs.
			QBConnection connection = new QBConnection(null);
			connection.ApplyConnectionSettings(context.GetInputs());
			XmlDocument response = new XmlDocument();
			response.LoadXml(connection.SendRequest(raw));
			// A maxresults that is missing, not a number, zero or negative means no limit.
			int max = InputHelper.ParseInt(context.GetInput("maxresults"), 0);
			int count = 0;
			foreach (XmlNode msgs in response.DocumentElement.ChildNodes)
			{
				foreach (XmlNode reply in msgs.ChildNodes)
				{
					XmlElement replyElement = reply as XmlElement;
					if (replyElement == null)
					{
						continue;
					}
					// A missing statusCode parses as 0. Only a code above 1 throws, so 0 and 1
					// both pass.
					int status = InputHelper.ParseInt(replyElement.GetAttribute("statusCode"), 0);
					if (status > 1)
					{
						throw new RequestException(status, replyElement.GetAttribute("statusMessage"));
					}
					bool records = false;
					foreach (XmlNode child in replyElement.ChildNodes)
					{
						if (child is XmlElement && child.Name.EndsWith("Ret"))
						{
							records = true;
							// Checked before emitting, so at most max rows come out. With max 2
							// the third record returns from Run, and the rest of the response is
							// skipped.
							if (max > 0 && count == max)
							{
								return;
							}
							EmitRecord(context, (XmlElement)child);
							count++;
						}
					}
					// A reply with child nodes but no *Ret element becomes one row of its own.
					// Such a row is not counted against max.
					if (!records && replyElement.HasChildNodes)
					{
						EmitRecord(context, replyElement);
					}
				}
			}
		}

		private void EmitRecord(IScriptContext context, XmlElement record)
		{
			foreach (XmlNode child in record.ChildNodes)
			{
				if (child is XmlElement)
				{
					bool leaf = true;
					foreach (XmlNode grandChild in child.ChildNodes)
					{
						// A child is a leaf only if none of its own children is an element. A leaf
						// gives its text; any other child gives its inner XML.
						leaf &= !(grandChild is XmlElement);
					}
					context.SetOutput("qb:" + child.Name.ToLower() + "#", leaf ? child.InnerText : child.InnerXml);
				}
			}
			context.EmitRow();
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
