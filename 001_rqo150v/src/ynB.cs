namespace rqo150v
{
	/// <summary>
	/// The sales order component the sales order builders fill: the sales order (FHz), its item lines
	/// and linked transactions by index.
	/// </summary>
	internal sealed class ynB : QBSalesComponent
	{
		private bool includeLinked;

		internal new FHz entity;

		public ynB() : this(new FHz(null, null))
		{
		}

		private ynB(FHz order) : base(order, order.P, null)
		{
			entity = order;
		}

		/// <summary>
		/// Whether a line is closed by hand: 0 not set (always for a group line), 1 true, 2 false.
		/// </summary>
		public int Ph(int index)
		{
			FXk line = entity.P.f()[index] as FXk;
			return line == null ? 0 : line.Q();
		}

		public void Vr(int index, int value)
		{
			((FXk) entity.P.f()[index]).g(value);
		}

		public string B()
		{
			return C("CustomerName");
		}

		public void B(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public bool J()
		{
			return includeLinked;
		}

		public void J(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		public void J(int index)
		{
			Remove(index);
		}

		public bool O()
		{
			return C("IsFullyInvoiced") == "true";
		}

		public string PC(int index)
		{
			return Line(index, "ClassId");
		}

		public string PF(int index)
		{
			return Linked(index, "Amount");
		}

		public string PG(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string PI(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string PJ(int index)
		{
			return Linked(index, "TxnID");
		}

		public string PP(int index)
		{
			return Line(index, "Description");
		}

		public void PR(int value)
		{
			C("IsManuallyClosed=" + (value == 1 ? "true" : value == 2 ? "false" : ""));
		}

		public string PT(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public string PU(int index)
		{
			return Line(index, "Quantity");
		}

		public string PV(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public void PZ(string value)
		{
			C("Other=" + value);
		}

		public void Pa(string value)
		{
			C("Memo=" + value);
		}

		public string Pb(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string Pd(int index)
		{
			return Line(index, "ClassName");
		}

		public string Pe(int index)
		{
			return Line(index, "Other2");
		}

		public string Pk(int index)
		{
			return Line(index, "ItemId");
		}

		public string Pl(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string Pm(int index)
		{
			return Line(index, "Other1");
		}

		public string Pn(int index)
		{
			return Line(index, "InvoicedAmount");
		}

		public string Po(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string Pq(int index)
		{
			return Line(index, "RatePercent");
		}

		public string Ps(int index)
		{
			return Line(index, "Amount");
		}

		public string Pw(int index)
		{
			return Line(index, "Rate");
		}

		public string Px(int index)
		{
			return Linked(index, "TxnType");
		}

		public string Py(int index)
		{
			return Linked(index, "LinkType");
		}

		public void Q(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string R(int index)
		{
			return Line(index, "LineId");
		}

		public int S()
		{
			return LinkedCount();
		}

		public bool U()
		{
			return C("IsToBePrinted") == "true";
		}

		public void U(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public void UC(string value)
		{
			C("ShipDate=" + value);
		}

		public void UF(string value)
		{
			Get(value);
		}

		public void UG(string value)
		{
			C("TermsName=" + value);
		}

		public void UV(string value)
		{
			C("ShipMethodName=" + value);
		}

		public void Ub(string value)
		{
			C("TermsId=" + value);
		}

		public void Ud(string value)
		{
			C("SalesRepName=" + value);
		}

		public void Ue(string value)
		{
			C("ItemSalesTaxName=" + value);
		}

		public string Uh(string value)
		{
			return Config(value);
		}

		public void Uk(string value)
		{
			C("PONumber=" + value);
		}

		public void Um(string value)
		{
			C("ItemSalesTaxId=" + value);
		}

		public void Un(string value)
		{
			C("TransactionDate=" + value);
		}

		public void Uq(string value)
		{
			C("SalesRepId=" + value);
		}

		public void Us(string value)
		{
			C("ShipMethodId=" + value);
		}

		public void Uw(string value)
		{
			C("RefNumber=" + value);
		}

		public string V()
		{
			return C("CustomerId");
		}

		public void V(string value)
		{
			C("CustomerMessageId=" + value);
		}

		public void V(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public void VL(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void VN(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public void VU(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void VV(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}

		public void VW(string name, string value)
		{
			CustomField(name, value);
		}

		public void Vh(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void Vt(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public void Vy(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public string W()
		{
			return C("DueDate");
		}

		public void W(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string Y()
		{
			return C("CustomerMessageName");
		}

		public string Z(int index)
		{
			return Line(index, "ItemName");
		}

		public string a(int index)
		{
			return LineXml(index);
		}

		public int c()
		{
			return C("IsManuallyClosed") == "true" ? 1 : C("IsManuallyClosed") == "false" ? 2 : 0;
		}

		public void c(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void e(string value)
		{
			C("DueDate=" + value);
		}

		public void e(int index, string value)
		{
			Line(index, "PriceLevelName", value);
		}

		public int f()
		{
			return Count();
		}

		public void g(int index, string value)
		{
			Line(index, "PriceLevelId", value);
		}

		public void h(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public void h()
		{
			Append();
		}

		public void h(int index, string value)
		{
			LineXml(index, value);
		}

		public string i()
		{
			return C("Memo");
		}

		public string k()
		{
			return C("BillingAddress");
		}

		public string l()
		{
			return C("Amount");
		}

		public void l(string value)
		{
			C("CustomerMessageName=" + value);
		}

		public string lA()
		{
			return Version();
		}

		public string lB()
		{
			return C("ShipDate");
		}

		public string lG()
		{
			return C("ItemSalesTaxName");
		}

		public string lJ()
		{
			return C("ShipMethodName");
		}

		public string lM()
		{
			return C("ItemSalesTaxId");
		}

		public string lO()
		{
			return C("ShippingAddress");
		}

		public string lT()
		{
			return C("SalesRepId");
		}

		public string lU()
		{
			return C("Subtotal");
		}

		public string lV()
		{
			return C("RefNumber");
		}

		public string lW()
		{
			return C("ShipMethodId");
		}

		public string lY()
		{
			return C("SalesTaxTotal");
		}

		public string ld()
		{
			return C("Id");
		}

		public string lf()
		{
			return C("TransactionDate");
		}

		public string lh()
		{
			return C("TermsName");
		}

		public string lk()
		{
			return Response();
		}

		public string ll()
		{
			return C("PONumber");
		}

		public string ln()
		{
			return C("TermsId");
		}

		public string lp()
		{
			return C("SalesRepName");
		}

		public string lq()
		{
			return C("Other");
		}

		public string lr()
		{
			return RequestText();
		}

		public void m(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void n(bool value)
		{
			includeLinked = value;
		}

		public void n()
		{
			Clear();
		}

		public string p()
		{
			return C("CustomerMessageId");
		}

		public void t(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public void a(int index, string value)
		{
			Line(index, "Rate", value);
		}
	}
}
