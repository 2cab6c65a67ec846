namespace rqo150v
{
	/// <summary>
	/// The statement-charge component the statement-charge builders fill.
	/// </summary>
	internal sealed class ynS : QBComponent
	{
		public ynS() : base(new QBCharge(null))
		{
		}

		public string HR(string setting)
		{
			return Setting(setting);
		}

		public void Cp()
		{
			entity.xs();
		}

		public void HW(string id)
		{
			entity.Get(id);
		}

		public string CS()
		{
			return C("Id");
		}

		public void i(string name, string value)
		{
			CustomField(name, value);
		}

		public string Cl()
		{
			return RequestText();
		}

		public string Ci()
		{
			return entity.lastResponse;
		}

		public bool k()
		{
			return C("IsPaid") == "true";
		}

		public void Hn(string value)
		{
			C("RefNumber=" + value);
		}

		public string Cd()
		{
			return C("RefNumber");
		}

		public void g(string value)
		{
			C("CustomerName=" + value);
		}

		public string a()
		{
			return C("CustomerName");
		}

		public void n(string value)
		{
			C("CustomerId=" + value);
		}

		public string t()
		{
			return C("CustomerId");
		}

		public void Hg(string value)
		{
			C("TransactionDate=" + value);
		}

		public string CY()
		{
			return C("TransactionDate");
		}

		public void Hf(string value)
		{
			C("ItemName=" + value);
		}

		public string CX()
		{
			return C("ItemName");
		}

		public void Z(string value)
		{
			C("ItemId=" + value);
		}

		public string W()
		{
			return C("ItemId");
		}

		public void HS(string value)
		{
			C("Quantity=" + value);
		}

		public string Co()
		{
			return C("Quantity");
		}

		public void HO(string value)
		{
			C("Rate=" + value);
		}

		public string Cr()
		{
			return C("Rate");
		}

		public void f(string value)
		{
			C("Amount=" + value);
		}

		public string X()
		{
			return C("Amount");
		}

		public string S()
		{
			return C("Balance");
		}

		public void R(string value)
		{
			C("Description=" + value);
		}

		public string e()
		{
			return C("Description");
		}

		public void i(string value)
		{
			C("ARAccountName=" + value);
		}

		public string i()
		{
			return C("ARAccountName");
		}

		public void Q(string value)
		{
			C("ARAccountId=" + value);
		}

		public string l()
		{
			return C("ARAccountId");
		}

		public void O(string value)
		{
			C("ClassName=" + value);
		}

		public string f()
		{
			return C("ClassName");
		}

		public void S(string value)
		{
			C("ClassId=" + value);
		}

		public string p()
		{
			return C("ClassId");
		}

		public void D(string value)
		{
			C("BilledDate=" + value);
		}

		public string Y()
		{
			return C("BilledDate");
		}

		public void W(string value)
		{
			C("DueDate=" + value);
		}

		public string m()
		{
			return C("DueDate");
		}
	}
}
