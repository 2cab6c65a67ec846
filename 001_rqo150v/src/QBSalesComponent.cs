using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// What the components of the sales transactions (yWo, yWt, yWS, ynB) share: their item lines by
	/// index (a reference sub-field also by name+"Name" and name+"Id"), the transactions linked to them,
	/// the transactions they link to whole ("LinkToTxnIdCount", "LinkToTxnIdIndex"), and the settings.
	/// </summary>
	internal abstract class QBSalesComponent : QBComponent
	{
		private readonly FRi lines;
		private readonly FPm linked;
		private readonly QBAggregateList linkTo;
		private int linkToIndex;

		protected QBSalesComponent(FRX entity, FRi lines, QBAggregateList linkTo) : base(entity)
		{
			this.lines = lines;
			this.linked = entity.bte;
			this.linkTo = linkTo;
		}

		protected string Config(string setting)
		{
			yDH option = new yDH(setting);
			if (linkTo != null && option.f("LinkToTxnIdCount"))
			{
				return linkTo.Setting(option);
			}
			if (option.f("LinkToTxnIdIndex"))
			{
				if (option.W())
				{
					return linkToIndex.ToString();
				}
				linkToIndex = option.R();
				return "";
			}
			// a sub-field of a group line ("LineItems[i].InventorySiteId"), which the entity takes for
			// an item line
			int dot = option.O().IndexOf('.');
			if (dot > 0 && option.Q() >= 0 && option.Q() < lines.f().Count && lines.f()[option.Q()] is QBLineGroup)
			{
				FRC line = (FRC) lines.f()[option.Q()];
				if (option.W())
				{
					return Line(line, option.O().Substring(dot + 1));
				}
				Line(line, option.O().Substring(dot + 1), option.l());
				return "";
			}
			return Setting(setting);
		}

		protected void LinkTo(string id)
		{
			linkTo.Setting(new yDH("LinkToTxnIdAggregate[" + linkToIndex + "]=" + FHg.k(id ?? "")));
		}

		protected string LinkTo()
		{
			return string.Join(",", (string[]) linkTo.f().ToArray(typeof(string)));
		}

		/// <summary>
		/// Adds the transaction and loads what comes back.
		/// </summary>
		internal void Add()
		{
			entity.xs();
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
			return lines.f().Count;
		}

		protected void Clear()
		{
			lines.f().Clear();
		}

		protected void Append()
		{
			lines.xs("");
		}

		protected void Remove(int index)
		{
			lines.f().RemoveAt(index);
		}

		/// <summary>
		/// The line as it was returned.
		/// </summary>
		protected string LineXml(int index)
		{
			object line = lines.f()[index];
			return line is QBLineGroup ? ((QBLineGroup) line).s : ((FRR) line).s;
		}

		protected string Version()
		{
			return entity.Kr();
		}

		/// <summary>
		/// Puts a line made from returned XML (of a group line, a QBLineGroup) at index (past the end,
		/// appends it).
		/// </summary>
		protected void LineXml(int index, string xml)
		{
			if ((xml ?? "").Contains("<ItemGroupRef>"))
			{
				lines.f().Add(new QBLineGroup(lines, xml));
			}
			else
			{
				lines.xs(xml ?? "");
			}
			object line = lines.f()[lines.f().Count - 1];
			if (index < lines.f().Count - 1)
			{
				lines.f().RemoveAt(lines.f().Count - 1);
				lines.f()[index] = line;
			}
		}

		private static FRl Field(FRC line, string subField, out int part)
		{
			part = 0;
			foreach (string suffix in new string[] { "Name", "Id" })
			{
				part++;
				if (subField.EndsWith(suffix))
				{
					for (int index = 0; index < line.J; index++)
					{
						if (line.bsj[index] is FPD && line.bsj[index].name == subField.Substring(0, subField.Length - suffix.Length))
						{
							return line.bsj[index];
						}
					}
				}
			}
			part = 0;
			return line.Field(subField);
		}

		protected string Line(int index, string subField)
		{
			return Line((FRC) lines.f()[index], subField);
		}

		/// <summary>
		/// Sets a sub-field of a line; naming an item group makes the line a group line (keeping its
		/// line id, quantity and unit).
		/// </summary>
		protected void Line(int index, string subField, string value)
		{
			FRC line = (FRC) lines.f()[index];
			if (subField.StartsWith("ItemGroup") && line is FRj)
			{
				QBLineGroup group = new QBLineGroup(lines, "");
				group.U("LineId", line.Q("LineId"));
				group.U("Quantity", line.Q("Quantity"));
				group.U("UnitOfMeasure", line.Q("UnitOfMeasure"));
				lines.f()[index] = line = group;
			}
			Line(line, subField, value);
		}

		internal static string Line(FRC line, string subField)
		{
			if (subField.StartsWith("ItemGroup") && !(line is QBLineGroup))
			{
				return "";
			}
			if (line is FRj && subField.StartsWith("LinkToTxn"))
			{
				return subField == "LinkToTxnId" ? ((FRj) line).Vt() : ((FRj) line).Vy();
			}
			int part;
			FRl field;
			try
			{
				field = Field(line, subField, out part);
			}
			catch (FHE)
			{
				// a group line has none of the fields of an item line
				if (line is QBLineGroup)
				{
					return "";
				}
				throw;
			}
			return part == 1 ? ((FPD) field).W() : part == 2 ? ((FPD) field).D() : field.Text();
		}

		internal static void Line(FRC line, string subField, string value)
		{
			if (line is FRj && subField.StartsWith("LinkToTxn"))
			{
				if (subField == "LinkToTxnId")
				{
					((FRj) line).Tu(value);
				}
				else
				{
					((FRj) line).TF(value);
				}
				return;
			}
			int part;
			FRl field = Field(line, subField, out part);
			if (part == 1)
			{
				((FPD) field).i(value);
			}
			else if (part == 2)
			{
				((FPD) field).l(value);
			}
			else
			{
				field.Text(value);
			}
		}

		protected int LinkedCount()
		{
			return linked.f().Count;
		}

		/// <summary>
		/// An element of a linked transaction (TxnID, TxnType, TxnDate, RefNumber, LinkType, Amount).
		/// </summary>
		protected string Linked(int index, string element)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<r>" + linked.f()[index] + "</r>");
			XmlNode node = document.DocumentElement.SelectSingleNode(element);
			return node == null ? null : node.InnerText;
		}
	}
}
