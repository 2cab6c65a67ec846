namespace rqo150v
{
	/// <summary>
	/// The statement-charge component the statement-charge builders fill.
	/// </summary>
	internal sealed class QBStatementChargeComponent : QBComponent
	{
		/// <summary>
		/// It is backed by a QBCharge, the same kind the search uses when it maps StatementCharge
		/// to Charge.
		/// </summary>
		public QBStatementChargeComponent() : base(new QBCharge(null))
		{
		}

		/// <summary>
		/// This passes either a Name=Value pair or a bare name, for settings that have no typed
		/// accessor.
		/// </summary>
		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		/// <summary>
		/// The record is fetched by id, so Add must have run first when GetId is used as the
		/// argument.
		/// </summary>
		public void Read(string id)
		{
			entity.Get(id);
		}

		public string GetId()
		{
			return EntitySetting("Id");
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
			// This is the raw response of the last call made on the entity.
			return entity.lastResponse;
		}

		public bool GetIsPaid()
		{
			// Only the exact text "true" counts as paid; "True" or an empty value gives false.
			return EntitySetting("IsPaid") == "true";
		}

		public void SetRefNumber(string value)
		{
			// Setters pass Name=value and getters pass the bare name to the same EntitySetting
			// call.
			EntitySetting("RefNumber=" + value);
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public void SetCustomerName(string value)
		{
			EntitySetting("CustomerName=" + value);
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
		}

		public void SetCustomerId(string value)
		{
			EntitySetting("CustomerId=" + value);
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public void SetItemName(string value)
		{
			EntitySetting("ItemName=" + value);
		}

		public string GetItemName()
		{
			return EntitySetting("ItemName");
		}

		public void SetItemId(string value)
		{
			EntitySetting("ItemId=" + value);
		}

		public string GetItemId()
		{
			return EntitySetting("ItemId");
		}

		public void SetQuantity(string value)
		{
			EntitySetting("Quantity=" + value);
		}

		public string GetQuantity()
		{
			return EntitySetting("Quantity");
		}

		public void SetRate(string value)
		{
			EntitySetting("Rate=" + value);
		}

		public string GetRate()
		{
			return EntitySetting("Rate");
		}

		public void SetAmount(string value)
		{
			EntitySetting("Amount=" + value);
		}

		public string GetAmount()
		{
			return EntitySetting("Amount");
		}

		/// <summary>
		/// Balance has only a getter here.
		/// </summary>
		public string GetBalance()
		{
			return EntitySetting("Balance");
		}

		public void SetDescription(string value)
		{
			EntitySetting("Description=" + value);
		}

		public string GetDescription()
		{
			return EntitySetting("Description");
		}

		public void SetARAccountName(string value)
		{
			EntitySetting("ARAccountName=" + value);
		}

		public string GetARAccountName()
		{
			return EntitySetting("ARAccountName");
		}

		public void SetARAccountId(string value)
		{
			EntitySetting("ARAccountId=" + value);
		}

		public string GetARAccountId()
		{
			return EntitySetting("ARAccountId");
		}

		public void SetClassName(string value)
		{
			EntitySetting("ClassName=" + value);
		}

		public string GetClassName()
		{
			return EntitySetting("ClassName");
		}

		public void SetClassId(string value)
		{
			EntitySetting("ClassId=" + value);
		}

		public string GetClassId()
		{
			return EntitySetting("ClassId");
		}

		public void SetBilledDate(string value)
		{
			EntitySetting("BilledDate=" + value);
		}

		public string GetBilledDate()
		{
			return EntitySetting("BilledDate");
		}

		public void SetDueDate(string value)
		{
			EntitySetting("DueDate=" + value);
		}

		public string GetDueDate()
		{
			return EntitySetting("DueDate");
		}
	}
}
