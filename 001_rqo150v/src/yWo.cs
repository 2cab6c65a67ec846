namespace rqo150v
{
	/// <summary>
	/// The invoice component the invoice builders fill: the invoice, its item lines and linked
	/// transactions by index.
	/// </summary>
	internal sealed class yWo : QBSalesComponent
	{
		private bool includeLinked;

		internal new QBSalesTransaction entity;

		public yWo() : this(new QBSalesTransaction("Invoice"))
		{
		}

		private yWo(QBSalesTransaction invoice) : base(invoice, invoice.lines, invoice.linkTo)
		{
			entity = invoice;
		}

		public string B(int index)
		{
			return Line(index, "LineId");
		}

		public bool B()
		{
			return includeLinked;
		}

		public void D(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public string FA(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string FB(int index)
		{
			return Linked(index, "LinkType");
		}

		public string FF(int index)
		{
			return Line(index, "ItemId");
		}

		public string FH(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string FI(int index)
		{
			return Line(index, "ItemName");
		}

		public string FJ(int index)
		{
			return Line(index, "ClassName");
		}

		public string FK(int index)
		{
			return Line(index, "OverrideItemAccountName");
		}

		public string FM(int index)
		{
			return Line(index, "LinkToTxnLineId");
		}

		public string FQ(int index)
		{
			return Line(index, "Description");
		}

		public string FR(int index)
		{
			return Line(index, "Rate");
		}

		public string FS(int index)
		{
			return Line(index, "ServiceDate");
		}

		public string FT(int index)
		{
			return Line(index, "Other1");
		}

		public string FV(int index)
		{
			return Line(index, "Quantity");
		}

		public string FX(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public string FY(int index)
		{
			return Line(index, "RatePercent");
		}

		public string FZ(int index)
		{
			return Linked(index, "TxnID");
		}

		public string Fc(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string Fd(int index)
		{
			return Line(index, "LinkToTxnId");
		}

		public string Fe(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string Fg(int index)
		{
			return Line(index, "Amount");
		}

		public string Fl(int index)
		{
			return Linked(index, "Amount");
		}

		public string Fn(int index)
		{
			return Line(index, "OverrideItemAccountId");
		}

		public string Fo(int index)
		{
			return Line(index, "ClassId");
		}

		public string Fp(int index)
		{
			return Line(index, "Other2");
		}

		public string Fu(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string Fw(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public void J(string value)
		{
			C("CustomerMessageName=" + value);
		}

		public void J(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		public string O()
		{
			return C("DueDate");
		}

		public void Q(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public void Q(string value)
		{
			C("ARAccountId=" + value);
		}

		public string Q()
		{
			return C("CustomerId");
		}

		public void QA(string value)
		{
			C("TemplateName=" + value);
		}

		public void QF(string value)
		{
			LinkTo(value);
		}

		public void QH(string value)
		{
			Get(value);
		}

		public string QI(int index)
		{
			return Linked(index, "TxnType");
		}

		public void QJ(string value)
		{
			C("RefNumber=" + value);
		}

		public void QM(string value)
		{
			C("TransactionDate=" + value);
		}

		public void QQ(string value)
		{
			C("Memo=" + value);
		}

		public void QS(string value)
		{
			C("ShipDate=" + value);
		}

		public void QT(string value)
		{
			C("ItemSalesTaxName=" + value);
		}

		public void QV(string value)
		{
			C("PONumber=" + value);
		}

		public void Qc(string value)
		{
			C("ShipMethodName=" + value);
		}

		public void Qd(string value)
		{
			C("TermsName=" + value);
		}

		public void Qe(string value)
		{
			C("TermsId=" + value);
		}

		public void Qg(string value)
		{
			C("SalesRepName=" + value);
		}

		public string Ql(string value)
		{
			return Config(value);
		}

		public void Qn(string value)
		{
			C("ItemSalesTaxId=" + value);
		}

		public void Qo(string value)
		{
			C("SalesRepId=" + value);
		}

		public void Qp(string value)
		{
			C("TemplateId=" + value);
		}

		public void Qw(string value)
		{
			C("ShipMethodId=" + value);
		}

		public void R(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string R()
		{
			return C("ARAccountName");
		}

		public void S(string value)
		{
			C("DueDate=" + value);
		}

		public string U()
		{
			return C("CustomerMessageId");
		}

		public void V(string value)
		{
			C("ARAccountName=" + value);
		}

		public int V()
		{
			return C("IsFinanceCharge") == "true" ? 1 : C("IsFinanceCharge") == "false" ? 2 : 0;
		}

		public void W(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public bool W()
		{
			return C("IsPending") == "true";
		}

		public void Y(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void Y(string value)
		{
			C("CustomerMessageId=" + value);
		}

		public string Z(int index)
		{
			return LineXml(index);
		}

		public void a(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public string a()
		{
			return C("CustomerName");
		}

		public void c(int value)
		{
			C("IsFinanceCharge=" + (value == 1 ? "true" : value == 2 ? "false" : ""));
		}

		public string c()
		{
			return C("AppliedAmount");
		}

		public string cB()
		{
			return C("ItemSalesTaxId");
		}

		public string cE()
		{
			return C("RefNumber");
		}

		public string cF()
		{
			return C("PONumber");
		}

		public string cH()
		{
			return C("SalesRepName");
		}

		public string cI()
		{
			return C("SalesTaxTotal");
		}

		public bool cK()
		{
			return C("IsToBePrinted") == "true";
		}

		public string cN()
		{
			return C("ShipDate");
		}

		public string cO()
		{
			return C("ShipMethodName");
		}

		public string cQ()
		{
			return Response();
		}

		public int cR()
		{
			return LinkedCount();
		}

		public string cU()
		{
			return Version();
		}

		public string cV()
		{
			return C("Subtotal");
		}

		public string cW()
		{
			return C("TemplateName");
		}

		public string ca()
		{
			return C("SalesRepId");
		}

		public void cc()
		{
			Clear();
		}

		public string cd()
		{
			return C("TemplateId");
		}

		public string cg()
		{
			return RequestText();
		}

		public string cj()
		{
			return C("ShippingAddress");
		}

		public string cl()
		{
			return LinkTo();
		}

		public string cm()
		{
			return C("ItemSalesTaxName");
		}

		public void cp()
		{
			Append();
		}

		public int cs()
		{
			return Count();
		}

		public string ct()
		{
			return C("Id");
		}

		public string cx()
		{
			return C("ShipMethodId");
		}

		public string cy()
		{
			return C("Memo");
		}

		public string cz()
		{
			return C("TermsId");
		}

		public void e(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public void f(int index, string value)
		{
			LineXml(index, value);
		}

		public void g(int index, string value)
		{
			Line(index, "PriceLevelName", value);
		}

		public string g()
		{
			return C("BillingAddress");
		}

		public void h(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void i(int index, string value)
		{
			Line(index, "PriceLevelId", value);
		}

		public void l(int index)
		{
			Remove(index);
		}

		public void l(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string l()
		{
			return C("BalanceRemaining");
		}

		public void m(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public bool m()
		{
			return C("IsPaid") == "true";
		}

		public void n(bool value)
		{
			includeLinked = value;
		}

		public void p(bool value)
		{
			C("IsPending=" + (value ? "true" : "false"));
		}

		public string p()
		{
			return C("ARAccountId");
		}

		public string pK()
		{
			return C("TermsName");
		}

		public string pc()
		{
			return C("TransactionDate");
		}

		public void t(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public string t()
		{
			return C("CustomerMessageName");
		}

		public void xC(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public void xE(int index, string value)
		{
			Line(index, "LinkToTxnLineId", value);
		}

		public void xK(int index, string value)
		{
			Line(index, "LinkToTxnId", value);
		}

		public void xN(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void xQ(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void xa(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public void xb(int index, string value)
		{
			Line(index, "ServiceDate", value);
		}

		public void xf(int index, string value)
		{
			Line(index, "OverrideItemAccountId", value);
		}

		public void xl(string name, string value)
		{
			CustomField(name, value);
		}

		public void xm(int index, string value)
		{
			Line(index, "OverrideItemAccountName", value);
		}

		public void xs(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void xx(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}
	}
}
