namespace rqo150v
{
	/// <summary>
	/// The credit memo component the credit memo builders fill: the credit memo, its item lines and
	/// linked transactions by index.
	/// </summary>
	internal sealed class yWt : QBSalesComponent
	{
		private bool includeLinked;

		internal new QBSalesTransaction entity;

		public yWt() : this(new QBSalesTransaction("CreditMemo"))
		{
		}

		private yWt(QBSalesTransaction memo) : base(memo, memo.lines, null)
		{
			entity = memo;
		}

		public void B(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public string B()
		{
			return C("BillingAddress");
		}

		public void D(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void D(bool value)
		{
			includeLinked = value;
		}

		public string GD(string value)
		{
			return Config(value);
		}

		public void GE(string value)
		{
			C("ShipMethodName=" + value);
		}

		public void GG(string value)
		{
			C("PONumber=" + value);
		}

		public void GK(string value)
		{
			C("ShipMethodId=" + value);
		}

		public void GP(string value)
		{
			C("TermsName=" + value);
		}

		public void GR(string value)
		{
			C("SalesRepId=" + value);
		}

		public void GU(string value)
		{
			C("ItemSalesTaxId=" + value);
		}

		public void GW(string value)
		{
			C("ShipDate=" + value);
		}

		public string Ga(int index)
		{
			return Linked(index, "TxnType");
		}

		public void Gb(string value)
		{
			C("TransactionDate=" + value);
		}

		public void Gh(string value)
		{
			C("TermsId=" + value);
		}

		public void Gm(string value)
		{
			C("Memo=" + value);
		}

		public void Go(string value)
		{
			Get(value);
		}

		public void Gq(string value)
		{
			C("ShippingAddress=" + value);
		}

		public void Gs(string value)
		{
			C("ItemSalesTaxName=" + value);
		}

		public void Gx(string value)
		{
			C("SalesRepName=" + value);
		}

		public void Gy(string value)
		{
			C("RefNumber=" + value);
		}

		public string J()
		{
			return C("CustomerMessageId");
		}

		public void J(string value)
		{
			C("BillingAddress=" + value);
		}

		public string O()
		{
			return C("DueDate");
		}

		public void O(int index, string value)
		{
			Line(index, "ServiceDate", value);
		}

		public string Q()
		{
			return C("CustomerName");
		}

		public void Q(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public void R(string value)
		{
			C("CustomerMessageId=" + value);
		}

		public void R(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public void S(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public void U(string value)
		{
			C("CustomerName=" + value);
		}

		public void W(string value)
		{
			C("CustomerMessageName=" + value);
		}

		public void W(int index, string value)
		{
			LineXml(index, value);
		}

		public bool X()
		{
			return C("IsPending") == "true";
		}

		public void Z()
		{
			Clear();
		}

		public void Z(int index)
		{
			Remove(index);
		}

		public void Z(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}

		public string a()
		{
			return C("CustomerMessageName");
		}

		public void a(string value)
		{
			C("ARAccountId=" + value);
		}

		public void c(int index, string value)
		{
			Line(index, "PriceLevelName", value);
		}

		public bool e()
		{
			return C("IsToBePrinted") == "true";
		}

		public void f(bool value)
		{
			C("IsPending=" + (value ? "true" : "false"));
		}

		public string g()
		{
			return C("ARAccountId");
		}

		public string gB()
		{
			return C("Memo");
		}

		public string gC()
		{
			return C("ShipMethodId");
		}

		public void gF()
		{
			Append();
		}

		public string gH()
		{
			return C("ShippingAddress");
		}

		public string gJ()
		{
			return C("RefNumber");
		}

		public string gL()
		{
			return C("TermsName");
		}

		public string gM()
		{
			return C("ItemSalesTaxId");
		}

		public string gN()
		{
			return C("TransactionDate");
		}

		public string gO()
		{
			return C("ShipMethodName");
		}

		public string gP()
		{
			return C("Subtotal");
		}

		public string gQ()
		{
			return C("ShipDate");
		}

		public string gX()
		{
			return C("TotalAmount");
		}

		public string ga()
		{
			return C("SalesTaxTotal");
		}

		public string gd()
		{
			return RequestText();
		}

		public int gg()
		{
			return Count();
		}

		public string gi()
		{
			return Version();
		}

		public string gk()
		{
			return C("ItemSalesTaxName");
		}

		public string gr()
		{
			return C("SalesRepId");
		}

		public string gs()
		{
			return C("SalesRepName");
		}

		public int gt()
		{
			return LinkedCount();
		}

		public string gu()
		{
			return C("PONumber");
		}

		public string gv()
		{
			return C("TermsId");
		}

		public string gw()
		{
			return Response();
		}

		public string gy()
		{
			return C("Id");
		}

		public void h(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public void h(string value)
		{
			C("DueDate=" + value);
		}

		public string i()
		{
			return C("CustomerId");
		}

		public void i(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public bool k()
		{
			return includeLinked;
		}

		public void k(int index, string value)
		{
			Line(index, "PriceLevelId", value);
		}

		public void l(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public void m(string value)
		{
			C("ARAccountName=" + value);
		}

		public void m(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string mC(int index)
		{
			return Line(index, "Description");
		}

		public string mD(int index)
		{
			return Line(index, "Other2");
		}

		public string mE(int index)
		{
			return Line(index, "Amount");
		}

		public string mG(int index)
		{
			return Line(index, "ItemName");
		}

		public string mJ(int index)
		{
			return Line(index, "ItemId");
		}

		public string mK(int index)
		{
			return Line(index, "ClassId");
		}

		public string mL(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string mN(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string mP(int index)
		{
			return Line(index, "OverrideItemAccountId");
		}

		public string mR(int index)
		{
			return Line(index, "Rate");
		}

		public string mU(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public string mW(int index)
		{
			return Line(index, "ClassName");
		}

		public string mZ(int index)
		{
			return Linked(index, "TxnID");
		}

		public string ma(int index)
		{
			return Line(index, "LineId");
		}

		public string mb(int index)
		{
			return Line(index, "Other1");
		}

		public string mf(int index)
		{
			return Linked(index, "Amount");
		}

		public string mh(int index)
		{
			return Line(index, "OverrideItemAccountName");
		}

		public string mi(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string mm(int index)
		{
			return LineXml(index);
		}

		public string mo(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string mq(int index)
		{
			return Line(index, "ServiceDate");
		}

		public string ms(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string mt(int index)
		{
			return Line(index, "Quantity");
		}

		public string mv(int index)
		{
			return Linked(index, "LinkType");
		}

		public string mx(int index)
		{
			return Line(index, "RatePercent");
		}

		public string my(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public void p(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public string t()
		{
			return C("ARAccountName");
		}

		public void t(string value)
		{
			C("CustomerId=" + value);
		}

		public void t(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public void xE(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public void xQ(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void xW(int index, string value)
		{
			Line(index, "OverrideItemAccountId", value);
		}

		public void xl(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void xm(string name, string value)
		{
			CustomField(name, value);
		}

		public void xp(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void xx(int index, string value)
		{
			Line(index, "OverrideItemAccountName", value);
		}

		public void xF(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public void J(int index, string value)
		{
			Line(index, "ClassName", value);
		}
	}
}
