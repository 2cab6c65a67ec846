namespace rqo150v
{
	/// <summary>
	/// What the components of the purchase transactions (check, card charge and credit, item receipt)
	/// share: the transaction read by id, its fields by name, and its item lines (kind 0, with
	/// item-group lines) and expense lines (kind 1) by index. A line field of a reference is its name;
	/// the field name with "Id" is its id.
	/// </summary>
	internal abstract class QBPurchaseComponent : QBComponent
	{
		internal new QBPurchaseTransaction entity;

		protected QBPurchaseComponent(QBPurchaseTransaction transaction) : base(transaction)
		{
			entity = transaction;
		}

		internal void Read(string id)
		{
			entity.Get(id);
		}

		internal string Id()
		{
			return EntitySetting("Id");
		}

		internal string Field(string name)
		{
			return EntitySetting(name);
		}

		internal void Field(string name, string value)
		{
			EntitySetting(name + "=" + value);
		}

		internal void Custom(string name, string value)
		{
			CustomField(name, value);
		}

		internal string Response()
		{
			return entity.lastResponse;
		}

		private QBLineList Lines(int kind)
		{
			return kind == 0 ? entity.itemLines : entity.expenseLines;
		}

		internal int Count(int kind)
		{
			return Lines(kind).Entries().Count;
		}

		internal void Append(int kind)
		{
			Lines(kind).AddLine("");
		}

		internal void Remove(int kind, int index)
		{
			Lines(kind).Entries().RemoveAt(index);
		}

		internal void Clear(int kind)
		{
			Lines(kind).Entries().Clear();
		}

		/// <summary>
		/// The XML the line was read from.
		/// </summary>
		internal string Xml(int kind, int index)
		{
			object line = Lines(kind).Entries()[index];
			return line is QBLineGroup ? ((QBLineGroup) line).sourceXml : (line is QBGroupedItemLine ? ((QBGroupedItemLine) line).sourceXml : "");
		}

		internal bool Group(int index)
		{
			return index >= 0 && Lines(0).Entries()[index] is QBLineGroup;
		}

		/// <summary>
		/// The field of a line; "" where the line has none (an item field of a group line).
		/// </summary>
		internal string Line(int kind, int index, string field)
		{
			QBAggregateField line = (QBAggregateField) Lines(kind).Entries()[index];
			bool id = field.EndsWith("Id") && field != "LineId";
			string name = id ? field.Substring(0, field.Length - 2) : field;
			if (line is QBLineGroup)
			{
				if (name == "ItemGroup")
				{
					return id ? ((QBLineGroup) line).group.ListId() : ((QBLineGroup) line).group.FullName();
				}
				if (name != "LineId" && name != "Quantity" && name != "UnitOfMeasure" && name != "TotalAmount")
				{
					return "";
				}
			}
			else if (name == "ItemGroup")
			{
				return "";
			}
			QBRefField reference = line.Field(name) as QBRefField;
			return reference == null ? line.SubFieldValue(name) : (id ? reference.ListId() : reference.FullName());
		}

		/// <summary>
		/// Sets a field of a line; setting ItemGroup makes an item line a group line, keeping its line
		/// id, quantity and unit.
		/// </summary>
		internal void Line(int kind, int index, string field, string value)
		{
			bool id = field.EndsWith("Id") && field != "LineId";
			string name = id ? field.Substring(0, field.Length - 2) : field;
			QBAggregateField line = (QBAggregateField) Lines(kind).Entries()[index];
			if (name == "ItemGroup" && !(line is QBLineGroup))
			{
				QBLineGroup group = new QBLineGroup(Lines(0), "");
				group.SetSubFieldValue("LineId", line.SubFieldValue("LineId"));
				group.SetSubFieldValue("Quantity", line.SubFieldValue("Quantity"));
				group.SetSubFieldValue("UnitOfMeasure", line.SubFieldValue("UnitOfMeasure"));
				Lines(0).Entries()[index] = group;
				line = group;
			}
			QBRefField reference = name == "ItemGroup" ? ((QBLineGroup) line).group : line.Field(name) as QBRefField;
			if (reference == null)
			{
				line.SetSubFieldValue(name, value);
			}
			else if (id)
			{
				QBSalesReceiptComponent.Id(reference, value);
			}
			else
			{
				QBSalesReceiptComponent.Name(reference, value);
			}
		}
	}
}
