namespace rqo150v
{
	/// <summary>
	/// The estimate component the estimate builders fill: the estimate, its item lines and linked
	/// transactions by index.
	/// </summary>
	internal sealed class yWS : QBSalesComponent
	{
		internal new QBSalesTransaction entity;

		public yWS() : this(new QBSalesTransaction("Estimate"))
		{
		}

		private yWS(QBSalesTransaction estimate) : base(estimate, estimate.lines, null)
		{
			entity = estimate;
		}

		public void O(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public string O(int index)
		{
			return Line(index, "ItemId");
		}

		public void Q(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public string Q(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public void R(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void S(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public string S(int index)
		{
			return Line(index, "Description");
		}

		public void SA(string name, string value)
		{
			CustomField(name, value);
		}

		public void SC(int index, string value)
		{
			Line(index, "MarkupRate", value);
		}

		public void SP(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}

		public void SQ(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public void SS(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void SV(int index, string value)
		{
			Line(index, "MarkupRatePercent", value);
		}

		public void Sb(int index, string value)
		{
			Line(index, "OverrideItemAccountId", value);
		}

		public void Sd(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void Se(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void Si(int index, string value)
		{
			Line(index, "OverrideItemAccountName", value);
		}

		public void Sj(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public string TV()
		{
			return C("PONumber");
		}

		public string TX()
		{
			return Response();
		}

		public string TY()
		{
			return C("Id");
		}

		public string TZ()
		{
			return C("ItemSalesTaxId");
		}

		public string Ta()
		{
			return C("Subtotal");
		}

		public string Tc()
		{
			return C("SalesRepId");
		}

		public string Te()
		{
			return C("RefNumber");
		}

		public string Th()
		{
			return RequestText();
		}

		public string Tk()
		{
			return C("Memo");
		}

		public string Tm()
		{
			return C("SalesTaxTotal");
		}

		public string Tn()
		{
			return Version();
		}

		public string Tp()
		{
			return C("SalesRepName");
		}

		public void U(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void U(string value)
		{
			C("DueDate=" + value);
		}

		public void V(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string V()
		{
			return C("BillingAddress");
		}

		public void VE(string value)
		{
			C("ItemSalesTaxId=" + value);
		}

		public void VK(string value)
		{
			C("TermsName=" + value);
		}

		public void VU(string value)
		{
			C("PONumber=" + value);
		}

		public string VV(int index)
		{
			return Linked(index, "RefNumber");
		}

		public void VW(string value)
		{
			C("RefNumber=" + value);
		}

		public void VY(string value)
		{
			C("ItemSalesTaxName=" + value);
		}

		public void Va(string value)
		{
			C("TermsId=" + value);
		}

		public void Vb(string value)
		{
			C("SalesRepId=" + value);
		}

		public void Vd(string value)
		{
			C("SalesRepName=" + value);
		}

		public string Vf(int index)
		{
			return Linked(index, "TxnType");
		}

		public void Vi(string value)
		{
			C("Memo=" + value);
		}

		public string Vm(int index)
		{
			return Linked(index, "TxnDate");
		}

		public void Vn(string value)
		{
			Get(value);
		}

		public string Vp(int index)
		{
			return Linked(index, "TxnID");
		}

		public string Vr(string value)
		{
			return Config(value);
		}

		public void Vt(string value)
		{
			C("TransactionDate=" + value);
		}

		public string Vx(int index)
		{
			return Linked(index, "LinkType");
		}

		public void W(bool value)
		{
			C("IsActive=" + (value ? "true" : "false"));
		}

		public void X(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public string X()
		{
			return C("CustomerMessageId");
		}

		public string Y()
		{
			return C("CustomerName");
		}

		public void Y(int index)
		{
			Remove(index);
		}

		public void Y(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		public int Z()
		{
			return LinkedCount();
		}

		public string Z(int index)
		{
			return Line(index, "Rate");
		}

		public void Z(int index, string value)
		{
			Line(index, "ServiceDate", value);
		}

		public int a()
		{
			return Count();
		}

		public string a(int index)
		{
			return Line(index, "LineId");
		}

		public bool c()
		{
			return C("IsActive") == "true";
		}

		public void e(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public string e()
		{
			return C("DueDate");
		}

		public void f(string value)
		{
			C("CustomerMessageName=" + value);
		}

		public string g(int index)
		{
			return Line(index, "Quantity");
		}

		public string h()
		{
			return C("CustomerId");
		}

		public void i(int index, string value)
		{
			LineXml(index, value);
		}

		public void k(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string k()
		{
			return C("TotalAmount");
		}

		public void m()
		{
			Append();
		}

		public void m(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public string n(int index)
		{
			return Line(index, "ItemName");
		}

		public string n()
		{
			return C("CustomerMessageName");
		}

		public void p()
		{
			Clear();
		}

		public void p(string value)
		{
			C("CustomerMessageId=" + value);
		}

		public string t(int index)
		{
			return LineXml(index);
		}

		public string wT()
		{
			return C("TermsId");
		}

		public string wb()
		{
			return C("TransactionDate");
		}

		public string wk()
		{
			return C("ItemSalesTaxName");
		}

		public string ww()
		{
			return C("TermsName");
		}

		public string xO(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string xQ(int index)
		{
			return Line(index, "MarkupRatePercent");
		}

		public string xS(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string xU(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public string xV(int index)
		{
			return Line(index, "ClassName");
		}

		public string xW(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string xY(int index)
		{
			return Line(index, "OverrideItemAccountName");
		}

		public string xZ(int index)
		{
			return Linked(index, "Amount");
		}

		public string xa(int index)
		{
			return Line(index, "OverrideItemAccountId");
		}

		public string xf(int index)
		{
			return Line(index, "Amount");
		}

		public string xg(int index)
		{
			return Line(index, "MarkupRate");
		}

		public string xi(int index)
		{
			return Line(index, "ServiceDate");
		}

		public string xm(int index)
		{
			return Line(index, "RatePercent");
		}

		public string xn(int index)
		{
			return Line(index, "Other2");
		}

		public string xp(int index)
		{
			return Line(index, "ClassId");
		}

		public string xt(int index)
		{
			return Line(index, "Other1");
		}
	}
}
