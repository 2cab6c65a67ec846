namespace rqo150v
{
	/// <summary>
	/// An expense line: account, amount, memo, customer, class, tax code and billable status.
	/// </summary>
	internal sealed class FRt : FRg, FiA
	{
		public FRt()
		{
			g("ExpenseLine", 1, 1, 2);
		}

		public FRt(string xml) : this()
		{
			KG(xml);
		}

		protected internal override void xw()
		{
			this.bsk = new FSH(null, "", "LineId", "TxnLineID", 2, 0, 2);
			this.bsj = new FRl[]
			{
				bsk,
				new FPD(null, "", "Account", "AccountRef", 1, 1, 2),
				new FXv(null, "", "Amount", "Amount", 1, 1, 2),
				new FSH(null, "", "Memo", "Memo", 1, 1, 2, 4095),
				new FPD(null, "", "Customer", "CustomerRef", 1, 1, 2),
				new FPD(null, "", "Class", "ClassRef", 1, 1, 2),
				new FPD(null, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2),
				new FSH(null, "", "BillableStatus", "BillableStatus", 1, 1, 2)
			};
			this.J = bsj.Length;
		}

		/// <summary>
		/// The line as the owner would send it now.
		/// </summary>
		public string e(object owner)
		{
			return xy();
		}

		/// <summary>
		/// Loads the line from the XML of an expense line (with or without its wrapping element).
		/// </summary>
		public void B(string xml)
		{
			xml = (xml ?? "").Trim();
			foreach (string wrapper in new string[] { "ExpenseLineAdd", "ExpenseLineMod", "ExpenseLineRet", "ExpenseLine" })
			{
				if (xml.StartsWith("<" + wrapper + ">") && xml.EndsWith("</" + wrapper + ">"))
				{
					xml = xml.Substring(wrapper.Length + 2, xml.Length - 2 * wrapper.Length - 5);
					break;
				}
			}
			KG(xml);
		}
	}
}
