using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// What the components of the sales transactions (QBInvoiceComponent, QBCreditMemoComponent, QBEstimateComponent, QBSalesOrderComponent) share: their item lines by
	/// index (a reference sub-field also by name+"Name" and name+"Id"), the transactions linked to them,
	/// the transactions they link to whole ("LinkToTxnIdCount", "LinkToTxnIdIndex"), and the settings.
	/// </summary>
	internal abstract class QBSalesComponent : QBComponent
	{
		private readonly QBLineList lines;
		private readonly QBLinkedTxnList linked;
		private readonly QBAggregateList linkTo;
		private int linkToIndex;

		protected QBSalesComponent(QBTransactionModel entity, QBLineList lines, QBAggregateList linkTo) : base(entity)
		{
			this.lines = lines;
			this.linked = entity.linkedTxns;
			this.linkTo = linkTo;
		}

		protected string Config(string setting)
		{
			ConfigSetting option = new ConfigSetting(setting);
			if (linkTo != null && option.IsNamed("LinkToTxnIdCount"))
			{
				return linkTo.Setting(option);
			}
			if (option.IsNamed("LinkToTxnIdIndex"))
			{
				if (option.IsRead())
				{
					return linkToIndex.ToString();
				}
				linkToIndex = option.IntValue();
				return "";
			}
			// a sub-field of a group line ("LineItems[i].InventorySiteId"), which the entity takes for
			// an item line
			int dot = option.Name().IndexOf('.');
			if (dot > 0 && option.Index() >= 0 && option.Index() < lines.Entries().Count && lines.Entries()[option.Index()] is QBLineGroup)
			{
				QBAggregateField line = (QBAggregateField) lines.Entries()[option.Index()];
				if (option.IsRead())
				{
					return Line(line, option.Name().Substring(dot + 1));
				}
				Line(line, option.Name().Substring(dot + 1), option.Value());
				return "";
			}
			return Setting(setting);
		}

		protected void LinkTo(string id)
		{
			linkTo.Setting(new ConfigSetting("LinkToTxnIdAggregate[" + linkToIndex + "]=" + XmlPathDocument.Escape(id ?? "")));
		}

		protected string LinkTo()
		{
			return string.Join(",", (string[]) linkTo.Entries().ToArray(typeof(string)));
		}

		/// <summary>
		/// Adds the transaction and loads what comes back.
		/// </summary>
		internal void Add()
		{
			entity.Add();
		}

		protected void Get(string id)
		{
			entity.Get(id);
		}

		protected string Response()
		{
			return entity.lastResponse;
		}

		protected int Count()
		{
			return lines.Entries().Count;
		}

		protected void Clear()
		{
			lines.Entries().Clear();
		}

		protected void Append()
		{
			lines.AddLine("");
		}

		protected void Remove(int index)
		{
			lines.Entries().RemoveAt(index);
		}

		/// <summary>
		/// The line as it was returned.
		/// </summary>
		protected string LineXml(int index)
		{
			object line = lines.Entries()[index];
			return line is QBLineGroup ? ((QBLineGroup) line).sourceXml : ((QBGroupedItemLine) line).sourceXml;
		}

		protected string Version()
		{
			return entity.QBXMLVersion();
		}

		/// <summary>
		/// Puts a line made from returned XML (of a group line, a QBLineGroup) at index (past the end,
		/// appends it).
		/// </summary>
		protected void LineXml(int index, string xml)
		{
			if ((xml ?? "").Contains("<ItemGroupRef>"))
			{
				lines.Entries().Add(new QBLineGroup(lines, xml));
			}
			else
			{
				lines.AddLine(xml ?? "");
			}
			object line = lines.Entries()[lines.Entries().Count - 1];
			if (index < lines.Entries().Count - 1)
			{
				lines.Entries().RemoveAt(lines.Entries().Count - 1);
				lines.Entries()[index] = line;
			}
		}

		private static QBField Field(QBAggregateField line, string subField, out int part)
		{
			part = 0;
			foreach (string suffix in new string[] { "Name", "Id" })
			{
				part++;
				if (subField.EndsWith(suffix))
				{
					for (int index = 0; index < line.subFieldCount; index++)
					{
						if (line.subFields[index] is QBRefField && line.subFields[index].name == subField.Substring(0, subField.Length - suffix.Length))
						{
							return line.subFields[index];
						}
					}
				}
			}
			part = 0;
			return line.Field(subField);
		}

		protected string Line(int index, string subField)
		{
			return Line((QBAggregateField) lines.Entries()[index], subField);
		}

		/// <summary>
		/// Sets a sub-field of a line; naming an item group makes the line a group line (keeping its
		/// line id, quantity and unit).
		/// </summary>
		protected void Line(int index, string subField, string value)
		{
			QBAggregateField line = (QBAggregateField) lines.Entries()[index];
			if (subField.StartsWith("ItemGroup") && line is QBItemLine)
			{
				QBLineGroup group = new QBLineGroup(lines, "");
				group.SetSubFieldValue("LineId", line.SubFieldValue("LineId"));
				group.SetSubFieldValue("Quantity", line.SubFieldValue("Quantity"));
				group.SetSubFieldValue("UnitOfMeasure", line.SubFieldValue("UnitOfMeasure"));
				lines.Entries()[index] = line = group;
			}
			Line(line, subField, value);
		}

		internal static string Line(QBAggregateField line, string subField)
		{
			if (subField.StartsWith("ItemGroup") && !(line is QBLineGroup))
			{
				return "";
			}
			if (line is QBItemLine && subField.StartsWith("LinkToTxn"))
			{
				return subField == "LinkToTxnId" ? ((QBItemLine) line).LinkToTxnId() : ((QBItemLine) line).LinkToTxnLineId();
			}
			int part;
			QBField field;
			try
			{
				field = Field(line, subField, out part);
			}
			catch (RequestException)
			{
				// a group line has none of the fields of an item line
				if (line is QBLineGroup)
				{
					return "";
				}
				throw;
			}
			return part == 1 ? ((QBRefField) field).FullName() : part == 2 ? ((QBRefField) field).ListId() : field.Text();
		}

		internal static void Line(QBAggregateField line, string subField, string value)
		{
			if (line is QBItemLine && subField.StartsWith("LinkToTxn"))
			{
				if (subField == "LinkToTxnId")
				{
					((QBItemLine) line).SetLinkToTxnId(value);
				}
				else
				{
					((QBItemLine) line).SetLinkToTxnLineId(value);
				}
				return;
			}
			int part;
			QBField field = Field(line, subField, out part);
			if (part == 1)
			{
				((QBRefField) field).SetFullName(value);
			}
			else if (part == 2)
			{
				((QBRefField) field).SetListId(value);
			}
			else
			{
				field.Text(value);
			}
		}

		protected int LinkedCount()
		{
			return linked.Entries().Count;
		}

		/// <summary>
		/// An element of a linked transaction (TxnID, TxnType, TxnDate, RefNumber, LinkType, Amount).
		/// </summary>
		protected string Linked(int index, string element)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<r>" + linked.Entries()[index] + "</r>");
			XmlNode node = document.DocumentElement.SelectSingleNode(element);
			return node == null ? null : node.InnerText;
		}
	}
}
