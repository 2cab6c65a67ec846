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
	internal static class MultiValueColumns
	{
		/// <summary>
		/// Splits each ';'-joined column into the indexed values of its key.
		/// </summary>
		public static void Split(AttributeMap input, string[] keys, string[] names)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				if (ValueHelpers.IsEmpty(input.Get(names[i])))
				{
					continue;
				}
				string[] values = ValueHelpers.Split(input.Get(names[i]), true, ";");
				for (int valueIndex = 0; valueIndex < values.Length; valueIndex++)
				{
					input.SetAt(keys[i], values[valueIndex], valueIndex);
				}
			}
		}

		/// <summary>
		/// Joins the indexed values of each key into its column.
		/// </summary>
		public static void Join(AttributeMap item, string[] keys, string[] names)
		{
			for (int i = 0; i < keys.Length; i++)
			{
				List<string> values = new List<string>();
				for (int valueIndex = 0; valueIndex < item.Count(keys[i]); valueIndex++)
				{
					values.Add(item.GetAt(keys[i], valueIndex));
				}
				if (values.Count > 0)
				{
					item.Set(names[i], string.Join("; ", values.ToArray()));
				}
			}
		}

		/// <summary>
		/// Reads the aggregate column of the request, e.g.
		/// &lt;AttendeesAggregate&gt;&lt;row&gt;&lt;AttendeesEmail&gt;a@b.c&lt;/AttendeesEmail&gt;&lt;/row&gt;&lt;/AttendeesAggregate&gt;,
		/// into the indexed values of the keys; an element that names no column is refused.
		/// </summary>
		public static void ReadAggregate(ScriptItem request, AttributeMap input, string[] keys, string[] names, string aggregate)
		{
			string text = request.GetInput(aggregate);
			if (ValueHelpers.IsEmpty(text))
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
				throw TableErrors.Create("AggregateException", "The {0} is not valid XML: {1}", aggregate, error.Message);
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
					int i = System.Array.FindIndex(names, n => StringHelpers.EqualsIgnoreCase(n, field.LocalName));
					if (i < 0)
					{
						throw TableErrors.Create("AggregateException", "The {0} has no column named {1}.", aggregate, field.LocalName);
					}
					input.SetAt(keys[i], field.InnerText, row);
				}
				row++;
			}
		}

		/// <summary>
		/// Writes the indexed values of the keys into the aggregate column, one row per index.
		/// </summary>
		public static void WriteAggregate(AttributeMap item, string[] keys, string[] names, string aggregate)
		{
			int rows = 0;
			foreach (string key in keys)
			{
				rows = System.Math.Max(rows, item.Count(key));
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
					string value = item.GetAt(keys[i], row);
					if (value != null)
					{
						text.Append("<" + names[i] + ">" + SecurityElement.Escape(value) + "</" + names[i] + ">");
					}
				}
				text.Append("</row>");
			}
			item.Set(aggregate, text.Append("</" + aggregate + ">").ToString());
		}
	}
}
