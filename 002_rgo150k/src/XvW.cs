using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Xml;

namespace rgo150k
{
	/// <summary>
	/// Multi-valued columns of the calendar tables: a column holds its values joined by ';' while
	/// the operations take and give them as indexed values under a key; an aggregate column holds
	/// several such keys at once as XML, one &lt;row&gt; per index with an element per column.
	/// </summary>
	internal static class XvW
	{
		/// <summary>
		/// Splits each ';'-joined column into the indexed values of its key.
		/// </summary>
		public static void H(SM input, string[] keys, string[] names)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				if (lM.ml(input.kq(names[i])))
				{
					continue;
				}
				string[] values = lM.J(input.kq(names[i]), true, ";");
				for (int v = 0; v < values.Length; v++)
				{
					input.D(keys[i], values[v], v);
				}
			}
		}

		/// <summary>
		/// Joins the indexed values of each key into its column.
		/// </summary>
		public static void r(SM item, string[] keys, string[] names)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				List<string> values = new List<string>();
				for (int v = 0; v < item.kE(keys[i]); v++)
				{
					values.Add(item.ko(keys[i], v));
				}
				if (values.Count > 0)
				{
					item.kN(names[i], string.Join("; ", values.ToArray()));
				}
			}
		}

		/// <summary>
		/// Reads the aggregate column of the request, e.g.
		/// &lt;AttendeesAggregate&gt;&lt;row&gt;&lt;AttendeesEmail&gt;a@b.c&lt;/AttendeesEmail&gt;&lt;/row&gt;&lt;/AttendeesAggregate&gt;,
		/// into the indexed values of the keys; an element that names no column is refused.
		/// </summary>
		public static void R(ru request, SM input, string[] keys, string[] names, string aggregate)
		{
			string text = request.EU(aggregate);
			if (lM.ml(text))
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			try
			{
				document.LoadXml(text.TrimStart().StartsWith("<" + aggregate) ? text : "<" + aggregate + ">" + text + "</" + aggregate + ">");
			}
			catch (XmlException error)
			{
				throw XAD.I("AggregateException", "The {0} is not valid XML: {1}", aggregate, error.Message);
			}
			int row = 0;
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				foreach (XmlNode field in node.ChildNodes)
				{
					if (field.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					int i = System.Array.FindIndex(names, n => YY.K(n, field.LocalName));
					if (i < 0)
					{
						throw XAD.I("AggregateException", "The {0} has no column named {1}.", aggregate, field.LocalName);
					}
					input.D(keys[i], field.InnerText, row);
				}
				row++;
			}
		}

		/// <summary>
		/// Writes the indexed values of the keys into the aggregate column, one row per index.
		/// </summary>
		public static void g(SM item, string[] keys, string[] names, string aggregate)
		{
			int rows = 0;
			foreach (string key in keys)
			{
				rows = System.Math.Max(rows, item.kE(key));
			}
			if (rows == 0)
			{
				return;
			}
			StringBuilder text = new StringBuilder("<" + aggregate + ">");
			for (int row = 0; row < rows; row++)
			{
				text.Append("<row>");
				for (int i = 0; i < keys.Length; i++)
				{
					string value = item.ko(keys[i], row);
					if (value != null)
					{
						text.Append("<" + names[i] + ">" + SecurityElement.Escape(value) + "</" + names[i] + ">");
					}
				}
				text.Append("</row>");
			}
			item.kN(aggregate, text.Append("</" + aggregate + ">").ToString());
		}
	}
}
