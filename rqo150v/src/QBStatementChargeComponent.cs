namespace rqo150v
{
	/// <summary>
	/// The statement-charge component the statement-charge builders fill.
	/// </summary>
	internal sealed class QBStatementChargeComponent : QBComponent
	{
		public QBStatementChargeComponent() : base(new QBCharge(null))
		{
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		public void Read(string id)
		{
			entity.Get(id);
		}

		public string GetId()
		{
			return C("Id");
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetResponse()
		{
			return entity.lastResponse;
		}

		public bool GetIsPaid()
		{
			return C("IsPaid") == "true";
		}

		public void SetRefNumber(string value)
		{
			C("RefNumber=" + value);
		}

		public string GetRefNumber()
		{
			return C("RefNumber");
		}

		public void SetCustomerName(string value)
		{
			C("CustomerName=" + value);
		}

		public string GetCustomerName()
		{
			return C("CustomerName");
		}

		public void SetCustomerId(string value)
		{
			C("CustomerId=" + value);
		}

		public string GetCustomerId()
		{
			return C("CustomerId");
		}

		public void SetTransactionDate(string value)
		{
			C("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return C("TransactionDate");
		}

		public void SetItemName(string value)
		{
			C("ItemName=" + value);
		}

		public string GetItemName()
		{
			return C("ItemName");
		}

		public void SetItemId(string value)
		{
			C("ItemId=" + value);
		}

		public string GetItemId()
		{
			return C("ItemId");
		}

		public void SetQuantity(string value)
		{
			C("Quantity=" + value);
		}

		public string GetQuantity()
		{
			return C("Quantity");
		}

		public void SetRate(string value)
		{
			C("Rate=" + value);
		}

		public string GetRate()
		{
			return C("Rate");
		}

		public void SetAmount(string value)
		{
			C("Amount=" + value);
		}

		public string GetAmount()
		{
			return C("Amount");
		}

		public string GetBalance()
		{
			return C("Balance");
		}

		public void SetDescription(string value)
		{
			C("Description=" + value);
		}

		public string GetDescription()
		{
			return C("Description");
		}

		public void SetARAccountName(string value)
		{
			C("ARAccountName=" + value);
		}

		public string GetARAccountName()
		{
			return C("ARAccountName");
		}

		public void SetARAccountId(string value)
		{
			C("ARAccountId=" + value);
		}

		public string GetARAccountId()
		{
			return C("ARAccountId");
		}

		public void SetClassName(string value)
		{
			C("ClassName=" + value);
		}

		public string GetClassName()
		{
			return C("ClassName");
		}

		public void SetClassId(string value)
		{
			C("ClassId=" + value);
		}

		public string GetClassId()
		{
			return C("ClassId");
		}

		public void SetBilledDate(string value)
		{
			C("BilledDate=" + value);
		}

		public string GetBilledDate()
		{
			return C("BilledDate");
		}

		public void SetDueDate(string value)
		{
			C("DueDate=" + value);
		}

		public string GetDueDate()
		{
			return C("DueDate");
		}
	}
}
