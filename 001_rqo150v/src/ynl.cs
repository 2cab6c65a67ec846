using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// The purchase-order component the purchase-order builders fill: the order, the settings by name
	/// (rH), its linked transactions, and its lines by index, item lines and item-group lines alike.
	/// The closed flags are numbers: 0 not set, 1 true, 2 false.
	/// </summary>
	internal sealed class ynl : QBComponent
	{
		internal new QBPurchaseOrder entity;
		private bool includeLinkedTxns;

		public ynl() : this(new QBPurchaseOrder(null))
		{
		}

		private ynl(QBPurchaseOrder order) : base(order)
		{
			entity = order;
		}

		public string rH(string setting)
		{
			return Setting(setting);
		}

		public void So()
		{
			entity.xs();
		}

		public void ro(string id)
		{
			entity.Get(id);
		}

		public string Sr()
		{
			return C("Id");
		}

		public void sX(string name, string value)
		{
			CustomField(name, value);
		}

		public string SB()
		{
			return RequestText();
		}

		public string SJ()
		{
			return entity.lastResponse;
		}

		/// <summary>
		/// The qbXML version the order is written in.
		/// </summary>
		public string Sy()
		{
			return entity.Kr();
		}

		private static int Closed(string flag)
		{
			return flag.Length == 0 ? 0 : (flag == "true" ? 1 : 2);
		}

		private static string Closed(int flag)
		{
			return flag == 1 ? "true" : (flag == 2 ? "false" : "");
		}

		public void rs(string value)
		{
			C("RefNumber=" + value);
		}

		public string SM()
		{
			return C("RefNumber");
		}

		public void rd(string value)
		{
			ynH.Name(entity.vendor, value);
		}

		public string SV()
		{
			return entity.vendor.W();
		}

		public void rF(string value)
		{
			ynH.Id(entity.vendor, value);
		}

		public string Si()
		{
			return entity.vendor.D();
		}

		public void rL(string value)
		{
			C("VendorMessage=" + value);
		}

		public string SC()
		{
			return C("VendorMessage");
		}

		public void rE(string value)
		{
			C("TransactionDate=" + value);
		}

		public string Sa()
		{
			return C("TransactionDate");
		}

		public void V(string value)
		{
			C("DueDate=" + value);
		}

		public string X()
		{
			return C("DueDate");
		}

		public void g(string value)
		{
			C("ExpectedDate=" + value);
		}

		public string S()
		{
			return C("ExpectedDate");
		}

		public void rr(string value)
		{
			ynH.Name(entity.shipMethod, value);
		}

		public string SH()
		{
			return entity.shipMethod.W();
		}

		public void rV(string value)
		{
			ynH.Id(entity.shipMethod, value);
		}

		public string SN()
		{
			return entity.shipMethod.D();
		}

		public void rA(string value)
		{
			ynH.Name(entity.terms, value);
		}

		public string Sw()
		{
			return entity.terms.W();
		}

		public void rw(string value)
		{
			ynH.Id(entity.terms, value);
		}

		public string SU()
		{
			return entity.terms.D();
		}

		public void rb(string value)
		{
			ynH.Name(entity.shipTo, value);
		}

		public string SP()
		{
			return entity.shipTo.W();
		}

		public void rP(string value)
		{
			ynH.Id(entity.shipTo, value);
		}

		public string SG()
		{
			return entity.shipTo.D();
		}

		public void VJ(string value)
		{
			C("Memo=" + value);
		}

		public string l()
		{
			return C("Memo");
		}

		public void VQ(string value)
		{
			C("Other1=" + value);
		}

		public string SX()
		{
			return C("Other1");
		}

		public void Vx(string value)
		{
			C("Other2=" + value);
		}

		public string SS()
		{
			return C("Other2");
		}

		public void c(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public bool t()
		{
			return C("IsToBePrinted") == "true";
		}

		/// <summary>
		/// Whether a read of the order is to include its linked transactions.
		/// </summary>
		public void U(bool value)
		{
			includeLinkedTxns = value;
		}

		public bool B()
		{
			return includeLinkedTxns;
		}

		public bool J()
		{
			return C("IsFullyReceived") == "true";
		}

		public void VN(int value)
		{
			C("IsManuallyClosed=" + Closed(value));
		}

		public int V()
		{
			return Closed(C("IsManuallyClosed"));
		}

		public string Sf()
		{
			return C("TotalAmount");
		}

		public void rT(string value)
		{
			C("VendorAddress=" + value);
		}

		public string SE()
		{
			return C("VendorAddress");
		}

		public void rM(string value)
		{
			C("ShippingAddress=" + value);
		}

		public string St()
		{
			return C("ShippingAddress");
		}

		/// <summary>
		/// The number of linked transactions.
		/// </summary>
		public int i()
		{
			return entity.bte.f().Count;
		}

		private string Linked(int index, string element)
		{
			XmlDocument linked = new XmlDocument();
			linked.LoadXml("<LinkedTxn>" + entity.bte.f()[index] + "</LinkedTxn>");
			XmlNode value = linked.DocumentElement.SelectSingleNode(element);
			return value == null ? "" : value.InnerText;
		}

		public string Vc(int index)
		{
			return Linked(index, "TxnID");
		}

		public string Vk(int index)
		{
			return Linked(index, "TxnType");
		}

		public string Vo(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string VU(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string Vg(int index)
		{
			return Linked(index, "LinkType");
		}

		public string VH(int index)
		{
			return Linked(index, "Amount");
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int a()
		{
			return entity.lines.f().Count;
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void U()
		{
			entity.lines.f().Clear();
		}

		/// <summary>
		/// Appends an item line.
		/// </summary>
		public void f()
		{
			entity.lines.xs("");
		}

		public void k(int index)
		{
			entity.lines.f().RemoveAt(index);
		}

		/// <summary>
		/// Makes the line an item-group line loaded from the XML given (ynE.V()).
		/// </summary>
		public void i(int index, string xml)
		{
			entity.lines.f()[index] = new QBLineGroup(entity.lines, xml);
		}

		private FRC Line(int index)
		{
			return (FRC) entity.lines.f()[index];
		}

		private FRj Item(int index)
		{
			return entity.lines.f()[index] as FRj;
		}

		private QBLineGroup Group(int index)
		{
			FRj item = Item(index);
			if (item != null)
			{
				QBLineGroup group = new QBLineGroup(entity.lines, "");
				group.U("LineId", item.bsk.Text());
				group.U("Quantity", item.M.Text());
				group.U("UnitOfMeasure", item.d.Text());
				entity.lines.f()[index] = group;
			}
			return (QBLineGroup) entity.lines.f()[index];
		}

		/// <summary>
		/// A field of the item line at the index ("" for a group line), by name.
		/// </summary>
		private string Field(int index, string name)
		{
			return Item(index) == null ? "" : Item(index).Field(name).Text();
		}

		private string Name(int index, string name)
		{
			return Item(index) == null ? "" : ((FPD) Item(index).Field(name)).W();
		}

		private string Id(int index, string name)
		{
			return Item(index) == null ? "" : ((FPD) Item(index).Field(name)).D();
		}

		public string Q(int index)
		{
			object line = entity.lines.f()[index];
			return line is QBLineGroup ? ((QBLineGroup) line).s : ((FRR) line).s;
		}

		/// <summary>
		/// A value of the line as returned, read from its XML ("" when not there).
		/// </summary>
		private string Returned(int index, string element)
		{
			XmlDocument line = new XmlDocument();
			line.LoadXml("<r>" + Q(index) + "</r>");
			XmlNode value = line.DocumentElement.SelectSingleNode(element);
			return value == null ? "" : value.InnerText;
		}

		public string J(int index)
		{
			return Line(index).Q("LineId");
		}

		public void O(int index, string lineId)
		{
			Line(index).U("LineId", lineId);
		}

		public string sc(int index)
		{
			return Line(index).Q("Quantity");
		}

		public void h(int index, string value)
		{
			Line(index).U("Quantity", value);
		}

		public string sk(int index)
		{
			return Line(index).Q("UnitOfMeasure");
		}

		public void p(int index, string value)
		{
			Line(index).U("UnitOfMeasure", value);
		}

		public string VE(int index)
		{
			QBLineGroup group = entity.lines.f()[index] as QBLineGroup;
			return group == null ? "" : group.group.W();
		}

		public void sh(int index, string value)
		{
			ynH.Name(Group(index).group, value);
		}

		public string VT(int index)
		{
			QBLineGroup group = entity.lines.f()[index] as QBLineGroup;
			return group == null ? "" : group.group.D();
		}

		public void sp(int index, string value)
		{
			ynH.Id(Group(index).group, value);
		}

		public string sV(int index)
		{
			return Name(index, "Item");
		}

		public void J(int index, string value)
		{
			ynH.Name(Item(index).bsm, value);
		}

		public string sg(int index)
		{
			return Id(index, "Item");
		}

		public void m(int index, string value)
		{
			ynH.Id(Item(index).bsm, value);
		}

		public string sU(int index)
		{
			return Field(index, "Description");
		}

		public void e(int index, string value)
		{
			Item(index).b.Text(value);
		}

		public string sJ(int index)
		{
			return Field(index, "Rate");
		}

		public void c(int index, string value)
		{
			Item(index).m.Text(value);
		}

		public string Vs(int index)
		{
			return Field(index, "Amount");
		}

		public void g(int index, string value)
		{
			Item(index).H.Text(value);
		}

		public string sQ(int index)
		{
			return Name(index, "Class");
		}

		public void W(int index, string value)
		{
			ynH.Name(Item(index).r, value);
		}

		public string Vy(int index)
		{
			return Id(index, "Class");
		}

		public void X(int index, string value)
		{
			ynH.Id(Item(index).r, value);
		}

		public string VP(int index)
		{
			return Name(index, "OverrideItemAccount");
		}

		public void si(int index, string value)
		{
			ynH.Name((FPD) Item(index).Field("OverrideItemAccount"), value);
		}

		public string Vb(int index)
		{
			return Id(index, "OverrideItemAccount");
		}

		public void sJ(int index, string value)
		{
			ynH.Id((FPD) Item(index).Field("OverrideItemAccount"), value);
		}

		public string VL(int index)
		{
			return Field(index, "ManufacturerPartNumber");
		}

		public void sW(int index, string value)
		{
			Item(index).Field("ManufacturerPartNumber").Text(value);
		}

		public string Vd(int index)
		{
			return Returned(index, "ReceivedQuantity");
		}

		public string VM(int index)
		{
			return Field(index, "ServiceDate");
		}

		public void sO(int index, string value)
		{
			Item(index).F.Text(value);
		}

		public string VV(int index)
		{
			return Name(index, "Customer");
		}

		public void D(int index, string value)
		{
			ynH.Name((FPD) Item(index).Field("Customer"), value);
		}

		public string Vr(int index)
		{
			return Id(index, "Customer");
		}

		public void Z(int index, string value)
		{
			ynH.Id((FPD) Item(index).Field("Customer"), value);
		}

		public string Vw(int index)
		{
			return Field(index, "Other1");
		}

		public void sm(int index, string value)
		{
			Item(index).u.Text(value);
		}

		public string VA(int index)
		{
			return Field(index, "Other2");
		}

		public void se(int index, string value)
		{
			Item(index).h.Text(value);
		}

		public int VF(int index)
		{
			FRl closed = Item(index) == null ? null : Item(index).Field("IsManuallyClosed");
			return closed == null || !closed.xT() ? 0 : Closed(closed.Text());
		}

		public void sc(int index, int value)
		{
			Item(index).Field("IsManuallyClosed").Text(Closed(value));
		}
	}
}
