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
	internal class QBAddEntity : Dk
	{
		public void K(lF a)
		{
			string kind = a.sw("objectname");
			XmlDocument d = new XmlDocument();
			XmlElement add = d.CreateElement(kind + "Add");
			Dictionary<string, XmlElement> aggregates = new Dictionary<string, XmlElement>();
			for (int i = 0; i < a.sC("property"); i++)
			{
				string[] path = a.sq("property", i).Split('/');
				XmlElement e = add;
				string key = "";
				for (int p = 0; p < path.Length; p++)
				{
					key += "/" + path[p];
					XmlElement c;
					if (p == path.Length - 1 || !aggregates.TryGetValue(key, out c))
					{
						c = d.CreateElement(path[p].Split('#')[0]);
						e.AppendChild(c);
						aggregates[key] = c;
					}
					e = c;
				}
				if ("aggregate".Equals(a.sq("propertytype", i)))
				{
					e.InnerXml = a.sq("propertyvalue", i);
				}
				else
				{
					e.InnerText = a.sq("propertyvalue", i);
				}
			}
			FRv connection = new FRv(null);
			connection.Ks(a.dd());
			tu input = a.dK();
			Hu.W(a.dd(), input, false);
			input.dK("rawxml", connection.k(3) + "<" + kind + "AddRq>" + add.OuterXml + "</" + kind + "AddRq>" + connection.i());
			(a as ly).sr(new FmP(), input);
		}

		public string o()
		{
			RD info = new RD();
			info.du("<rsb:info desc='Adds a record of a kind given by its properties.'>");
			info.du("<input name='objectname' desc='The kind of record.' required='true' />");
			info.du("<input name='property#' desc='The property, its place inside an aggregate after a /.' />");
			info.du("<input name='propertytype#' desc='The type of the property; an aggregate value is XML.' />");
			info.du("<input name='propertyvalue#' desc='The value of the property.' />");
			info.du("<output name='qb:*' desc='The elements of the added record.' />");
			info.du("</rsb:info>");
			return info.ToString();
		}
	}
}
