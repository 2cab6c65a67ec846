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
		internal new FBk entity;

		protected QBPurchaseComponent(FBk transaction) : base(transaction)
		{
			entity = transaction;
		}

		internal void Read(string id)
		{
			entity.Get(id);
		}

		internal string Id()
		{
			return C("Id");
		}

		internal string Field(string name)
		{
			return C(name);
		}

		internal void Field(string name, string value)
		{
			C(name + "=" + value);
		}

		internal void Custom(string name, string value)
		{
			CustomField(name, value);
		}

		internal string Response()
		{
			return entity.lastResponse;
		}

		private FRi Lines(int kind)
		{
			return kind == 0 ? entity.e : ((FRz) entity).s;
		}

		internal int Count(int kind)
		{
			return Lines(kind).f().Count;
		}

		internal void Append(int kind)
		{
			Lines(kind).xs("");
		}

		internal void Remove(int kind, int index)
		{
			Lines(kind).f().RemoveAt(index);
		}

		internal void Clear(int kind)
		{
			Lines(kind).f().Clear();
		}

		/// <summary>
		/// The XML the line was read from.
		/// </summary>
		internal string Xml(int kind, int index)
		{
			object line = Lines(kind).f()[index];
			return line is QBLineGroup ? ((QBLineGroup) line).s : (line is FRR ? ((FRR) line).s : "");
		}

		internal bool Group(int index)
		{
			return index >= 0 && Lines(0).f()[index] is QBLineGroup;
		}

		/// <summary>
		/// The field of a line; "" where the line has none (an item field of a group line).
		/// </summary>
		internal string Line(int kind, int index, string field)
		{
			FRC line = (FRC) Lines(kind).f()[index];
			bool id = field.EndsWith("Id") && field != "LineId";
			string name = id ? field.Substring(0, field.Length - 2) : field;
			if (line is QBLineGroup)
			{
				if (name == "ItemGroup")
				{
					return id ? ((QBLineGroup) line).group.D() : ((QBLineGroup) line).group.W();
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
			FPD reference = line.Field(name) as FPD;
			return reference == null ? line.Q(name) : (id ? reference.D() : reference.W());
		}

		/// <summary>
		/// Sets a field of a line; setting ItemGroup makes an item line a group line, keeping its line
		/// id, quantity and unit.
		/// </summary>
		internal void Line(int kind, int index, string field, string value)
		{
			bool id = field.EndsWith("Id") && field != "LineId";
			string name = id ? field.Substring(0, field.Length - 2) : field;
			FRC line = (FRC) Lines(kind).f()[index];
			if (name == "ItemGroup" && !(line is QBLineGroup))
			{
				QBLineGroup group = new QBLineGroup(Lines(0), "");
				group.U("LineId", line.Q("LineId"));
				group.U("Quantity", line.Q("Quantity"));
				group.U("UnitOfMeasure", line.Q("UnitOfMeasure"));
				Lines(0).f()[index] = group;
				line = group;
			}
			FPD reference = name == "ItemGroup" ? ((QBLineGroup) line).group : line.Field(name) as FPD;
			if (reference == null)
			{
				line.U(name, value);
			}
			else if (id)
			{
				ynH.Id(reference, value);
			}
			else
			{
				ynH.Name(reference, value);
			}
		}
	}
}
