namespace rqo150v
{
	/// <summary>
	/// An expense line: account, amount, memo, customer, class, tax code and billable status.
	/// </summary>
	internal sealed class QBExpenseLine : QBLine, IExpenseLine
	{
		public QBExpenseLine()
		{
			NameLine("ExpenseLine", 1, 1, 2);
		}

		public QBExpenseLine(string xml) : this()
		{
			LoadXml(xml);
		}

		protected internal override void CreateFields()
		{
			this.lineId = new QBTextField(null, "", "LineId", "TxnLineID", 2, 0, 2);
			this.subFields = new QBField[]
			{
				lineId,
				new QBRefField(null, "", "Account", "AccountRef", 1, 1, 2),
				new QBMoneyField(null, "", "Amount", "Amount", 1, 1, 2),
				new QBTextField(null, "", "Memo", "Memo", 1, 1, 2, 4095),
				new QBRefField(null, "", "Customer", "CustomerRef", 1, 1, 2),
				new QBRefField(null, "", "Class", "ClassRef", 1, 1, 2),
				new QBRefField(null, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2),
				new QBTextField(null, "", "BillableStatus", "BillableStatus", 1, 1, 2)
			};
			this.subFieldCount = subFields.Length;
		}

		/// <summary>
		/// The line as the owner would send it now.
		/// </summary>
		public string LineXml(object owner)
		{
			return ElementXml();
		}

		/// <summary>
		/// Loads the line from the XML of an expense line (with or without its wrapping element).
		/// </summary>
		public void LoadLineXml(string xml)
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
			LoadXml(xml);
		}
	}
}
