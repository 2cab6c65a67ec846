using System;
using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Adds a record of the kind objectname with an &lt;objectname&gt;AddRq sent through FmP, built of
	/// the property#/propertytype#/propertyvalue# triples, and emits the added record. A "/" in a
	/// property places it inside an aggregate, "#N" names the N-th of its kind (ExpenseLineAdd#2/Amount).
	/// It is qbAdd, the Add of the kinds without an operation of their own.
	/// </summary>
	internal class QBAddEntity : IQBOperation
	{
		public void Run(IScriptContext context)
		{
			string kind = context.GetInput("objectname");
			XmlDocument document = new XmlDocument();
			XmlElement add = document.CreateElement(kind + "Add");
			Dictionary<string, XmlElement> aggregates = new Dictionary<string, XmlElement>();
			for (int i = 0; i < context.GetInputCount("property"); i++)
			{
				string[] path = context.GetInputAt("property", i).Split('/');
				XmlElement element = add;
				string key = "";
				for (int partIndex = 0; partIndex < path.Length; partIndex++)
				{
					key += "/" + path[partIndex];
					XmlElement child;
					if (partIndex == path.Length - 1 || !aggregates.TryGetValue(key, out child))
					{
						child = document.CreateElement(path[partIndex].Split('#')[0]);
						element.AppendChild(child);
						aggregates[key] = child;
					}
					element = child;
				}
				if ("aggregate".Equals(context.GetInputAt("propertytype", i)))
				{
					element.InnerXml = context.GetInputAt("propertyvalue", i);
				}
				else
				{
					element.InnerText = context.GetInputAt("propertyvalue", i);
				}
			}
			QBConnection connection = new QBConnection(null);
			connection.ApplyConnectionSettings(context.GetInputs());
			AttributeItem input = context.NewItem();
			InputHelper.CopyAttributes(context.GetInputs(), input, false);
			input.SetValue("rawxml", connection.EnvelopeStart(3) + "<" + kind + "AddRq>" + add.OuterXml + "</" + kind + "AddRq>" + connection.EnvelopeEnd());
			(context as ScriptRunner).RunOperationInline(new FmP(), input);
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info desc='Adds a record of a kind given by its properties.'>");
			info.Append("<input name='objectname' desc='The kind of record.' required='true' />");
			info.Append("<input name='property#' desc='The property, its place inside an aggregate after a /.' />");
			info.Append("<input name='propertytype#' desc='The type of the property; an aggregate value is XML.' />");
			info.Append("<input name='propertyvalue#' desc='The value of the property.' />");
			info.Append("<output name='qb:*' desc='The elements of the added record.' />");
			info.Append("</rsb:info>");
			return info.ToString();
		}
	}
}
