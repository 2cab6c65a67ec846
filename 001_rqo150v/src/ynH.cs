namespace rqo150v
{
	/// <summary>
	/// The sales-receipt component the sales-receipt builders fill: the receipt (FXy), the settings by
	/// name (Jq), and its lines by index, item lines and item-group lines alike.
	/// </summary>
	internal sealed class ynH : QBComponent
	{
		internal new FXy entity;

		public ynH() : this(new FXy(null, null))
		{
		}

		private ynH(FXy receipt) : base(receipt)
		{
			entity = receipt;
		}

		/// <summary>
		/// Sets a reference by name, dropping the id it had (and the other way round).
		/// </summary>
		internal static void Name(FPD reference, string name)
		{
			reference.l("");
			reference.i(name);
		}

		internal static void Id(FPD reference, string id)
		{
			reference.i("");
			reference.l(id);
		}

		public string Jq(string setting)
		{
			return Setting(setting);
		}

		public void nq()
		{
			entity.xs();
		}

		public void Jh(string id)
		{
			entity.Get(id);
		}

		public string nf()
		{
			return C("Id");
		}

		public void fD(string name, string value)
		{
			CustomField(name, value);
		}

		public string nX()
		{
			return RequestText();
		}

		public string nU()
		{
			return entity.lastResponse;
		}

		/// <summary>
		/// The qbXML version the receipt is written in.
		/// </summary>
		public string nC()
		{
			return entity.Kr();
		}

		public void Ja(string value)
		{
			C("RefNumber=" + value);
		}

		public string nY()
		{
			return C("RefNumber");
		}

		public void e(string value)
		{
			Name(entity.I, value);
		}

		public string D()
		{
			return entity.I.W();
		}

		public void J(string value)
		{
			Id(entity.I, value);
		}

		public string U()
		{
			return entity.I.D();
		}

		public void JI(string value)
		{
			C("TransactionDate=" + value);
		}

		public string nJ()
		{
			return C("TransactionDate");
		}

		public void g(string value)
		{
			C("DueDate=" + value);
		}

		public string g()
		{
			return C("DueDate");
		}

		public void Jn(string value)
		{
			C("ShipDate=" + value);
		}

		public string nm()
		{
			return C("ShipDate");
		}

		public void p(string value)
		{
			C("BillingAddress=" + value);
		}

		public string n()
		{
			return C("BillingAddress");
		}

		public void Jk(string value)
		{
			C("ShippingAddress=" + value);
		}

		public string ng()
		{
			return C("ShippingAddress");
		}

		public void aF(string value)
		{
			C("Memo=" + value);
		}

		public string Z()
		{
			return C("Memo");
		}

		public void U(bool value)
		{
			entity.h(value);
		}

		public bool W()
		{
			return entity.p();
		}

		public void c(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public bool k()
		{
			return C("IsToBePrinted") == "true";
		}

		public void Jd(string value)
		{
			Name(entity.buq, value);
		}

		public string nP()
		{
			return entity.buq.W();
		}

		public string ne()
		{
			return entity.buq.D();
		}

		public void @as(string value)
		{
			Name(entity.U, value);
		}

		public string nn()
		{
			return entity.U.W();
		}

		public void ax(string value)
		{
			Id(entity.U, value);
		}

		public string nv()
		{
			return entity.U.D();
		}

		public void O(string value)
		{
			Name(entity.s, value);
		}

		public string e()
		{
			return entity.s.W();
		}

		public void h(string value)
		{
			Id(entity.s, value);
		}

		public string m()
		{
			return entity.s.D();
		}

		public void a(string value)
		{
			entity.k(value);
		}

		public string X()
		{
			return entity.h();
		}

		public void k(string value)
		{
			Name(((FBt) entity).V, value);
		}

		public string Y()
		{
			return ((FBt) entity).V.W();
		}

		public void n(string value)
		{
			Id(((FBt) entity).V, value);
		}

		public string f()
		{
			return ((FBt) entity).V.D();
		}

		public void Jy(string value)
		{
			Name(entity.W, value);
		}

		public string nD()
		{
			return entity.W.W();
		}

		public void JJ(string value)
		{
			Id(entity.W, value);
		}

		public string nL()
		{
			return entity.W.D();
		}

		public void Je(string value)
		{
			Name(entity.bur, value);
		}

		public string ns()
		{
			return entity.bur.W();
		}

		public void Jb(string value)
		{
			Id(entity.bur, value);
		}

		public string nk()
		{
			return entity.bur.D();
		}

		public string nT()
		{
			return C("SalesTaxTotal");
		}

		public string nB()
		{
			return entity.S();
		}

		public string nW()
		{
			return C("Subtotal");
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int O()
		{
			return entity.v.f().Count;
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void B()
		{
			entity.v.f().Clear();
		}

		/// <summary>
		/// Appends an item line.
		/// </summary>
		public void J()
		{
			entity.v.xs("");
		}

		public void m(int index)
		{
			entity.v.f().RemoveAt(index);
		}

		/// <summary>
		/// Makes the line an item-group line loaded from the XML given (ynE.V()).
		/// </summary>
		public void m(int index, string xml)
		{
			entity.v.f()[index] = new QBLineGroup(entity.v, xml);
		}

		private FRC Line(int index)
		{
			return (FRC) entity.v.f()[index];
		}

		/// <summary>
		/// The item line at the index, or null for a group line.
		/// </summary>
		private FRj Item(int index)
		{
			return entity.v.f()[index] as FRj;
		}

		/// <summary>
		/// The group line at the index; an item line becomes one, keeping its line id, quantity and unit.
		/// </summary>
		private QBLineGroup Group(int index)
		{
			FRj item = Item(index);
			if (item != null)
			{
				QBLineGroup group = new QBLineGroup(entity.v, "");
				group.U("LineId", item.bsk.Text());
				group.U("Quantity", item.M.Text());
				group.U("UnitOfMeasure", item.d.Text());
				entity.v.f()[index] = group;
			}
			return (QBLineGroup) entity.v.f()[index];
		}

		private static string Text(FRl field)
		{
			return field == null ? "" : field.Text();
		}

		private static string Name(FRl reference)
		{
			return reference == null ? "" : ((FPD) reference).W();
		}

		private static string Id(FRl reference)
		{
			return reference == null ? "" : ((FPD) reference).D();
		}

		public string aa(int index)
		{
			object line = entity.v.f()[index];
			return line is QBLineGroup ? ((QBLineGroup) line).s : ((FRR) line).s;
		}

		public string ap(int index)
		{
			return Line(index).Q("LineId");
		}

		public void f(int index, string lineId)
		{
			Line(index).U("LineId", lineId);
		}

		public string ad(int index)
		{
			return Line(index).Q("Quantity");
		}

		public void W(int index, string value)
		{
			Line(index).U("Quantity", value);
		}

		public string ak(int index)
		{
			return Line(index).Q("UnitOfMeasure");
		}

		public void D(int index, string value)
		{
			Line(index).U("UnitOfMeasure", value);
		}

		public string aL(int index)
		{
			QBLineGroup group = entity.v.f()[index] as QBLineGroup;
			return group == null ? "" : group.group.W();
		}

		public void fk(int index, string value)
		{
			Name(Group(index).group, value);
		}

		public string aw(int index)
		{
			QBLineGroup group = entity.v.f()[index] as QBLineGroup;
			return group == null ? "" : group.group.D();
		}

		public void fW(int index, string value)
		{
			Id(Group(index).group, value);
		}

		public string aJ(int index)
		{
			return Name(Item(index) == null ? null : Item(index).bsm);
		}

		public void e(int index, string value)
		{
			Name(Item(index).bsm, value);
		}

		public string ay(int index)
		{
			return Id(Item(index) == null ? null : Item(index).bsm);
		}

		public void n(int index, string value)
		{
			Id(Item(index).bsm, value);
		}

		public string an(int index)
		{
			return Text(Item(index) == null ? null : Item(index).b);
		}

		public void k(int index, string value)
		{
			Item(index).b.Text(value);
		}

		public string ab(int index)
		{
			return Text(Item(index) == null ? null : Item(index).m);
		}

		public void g(int index, string value)
		{
			Item(index).m.Text(value);
		}

		public string ae(int index)
		{
			return Text(Item(index) == null ? null : Item(index).bss);
		}

		public void R(int index, string value)
		{
			Item(index).bss.Text(value);
		}

		public void Q(int index, string value)
		{
			Name((FPD) Item(index).Field("PriceLevel"), value);
		}

		public void X(int index, string value)
		{
			Id((FPD) Item(index).Field("PriceLevel"), value);
		}

		public string aI(int index)
		{
			return Name(Item(index) == null ? null : Item(index).r);
		}

		public void h(int index, string value)
		{
			Name(Item(index).r, value);
		}

		public string aq(int index)
		{
			return Id(Item(index) == null ? null : Item(index).r);
		}

		public void Z(int index, string value)
		{
			Id(Item(index).r, value);
		}

		public string ah(int index)
		{
			return Text(Item(index) == null ? null : Item(index).H);
		}

		public void fv(int index, string value)
		{
			Item(index).H.Text(value);
		}

		public string aT(int index)
		{
			return Text(Item(index) == null ? null : Item(index).F);
		}

		public void ff(int index, string value)
		{
			Item(index).F.Text(value);
		}

		public string aO(int index)
		{
			return Name(Item(index) == null ? null : Item(index).O);
		}

		public void fb(int index, string value)
		{
			Name(Item(index).O, value);
		}

		public string av(int index)
		{
			return Id(Item(index) == null ? null : Item(index).O);
		}

		public void fo(int index, string value)
		{
			Id(Item(index).O, value);
		}

		public string ar(int index)
		{
			return Name(Item(index) == null ? null : Item(index).Field("OverrideItemAccount"));
		}

		public void fm(int index, string value)
		{
			Name((FPD) Item(index).Field("OverrideItemAccount"), value);
		}

		public string ag(int index)
		{
			return Id(Item(index) == null ? null : Item(index).Field("OverrideItemAccount"));
		}

		public void fI(int index, string value)
		{
			Id((FPD) Item(index).Field("OverrideItemAccount"), value);
		}

		public string aU(int index)
		{
			return Text(Item(index) == null ? null : Item(index).u);
		}

		public void fe(int index, string value)
		{
			Item(index).u.Text(value);
		}

		public string ac(int index)
		{
			return Text(Item(index) == null ? null : Item(index).h);
		}

		public void fn(int index, string value)
		{
			Item(index).h.Text(value);
		}
	}
}
