namespace rqo150v
{
	internal sealed class QBSalesOrderLine : QBGroupedItemLine
	{
		private QBOptionalBoolField manuallyClosed;
		private QBMoneyField invoicedAmount;

		public QBSalesOrderLine()
		{
			this.NameLine("SalesOrderLine", 1, 1, 2);
		}

		public QBSalesOrderLine(string id) : this()
		{
			LoadXml(id);
			sourceXml = id;
		}

		protected internal override void CreateFields()
		{
			base.CreateFields();
			// Closing a single line is allowed on modify but is not sent on add.
			this.manuallyClosed = new QBOptionalBoolField(null, 0, "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2);
			invoicedAmount = new QBMoneyField(null, "", "InvoicedAmount", "Invoiced", 2, 2, 0);
			this.subFieldCount = 0;
			// 19 slots, filled in order; the running counter subFieldCount ends equal to the number of fields
			// and must not pass 19.
			subFields = new QBField[19];
			subFields[this.subFieldCount++] = lineId;
			subFields[this.subFieldCount++] = item;
			subFields[this.subFieldCount++] = description;
			subFields[this.subFieldCount++] = quantity;
			subFields[this.subFieldCount++] = unitOfMeasure;
			subFields[this.subFieldCount++] = this.rate;
			subFields[this.subFieldCount++] = ratePercent;
			subFields[this.subFieldCount++] = classRef;
			subFields[this.subFieldCount++] = amount;
			subFields[this.subFieldCount++] = inventorySite;
			subFields[this.subFieldCount++] = this.inventorySiteLocation;
			subFields[this.subFieldCount++] = serialNumber;
			subFields[this.subFieldCount++] = lotNumber;
			subFields[this.subFieldCount++] = serviceDate;
			subFields[this.subFieldCount++] = salesTaxCode;
			subFields[this.subFieldCount++] = invoicedAmount;
			subFields[this.subFieldCount++] = this.manuallyClosed;
			subFields[this.subFieldCount++] = other1;
			subFields[this.subFieldCount++] = other2;
		}

		public int ManuallyClosedState()
		{
			return this.manuallyClosed.State();
		}

		public string InvoicedAmount()
		{
			return invoicedAmount.Value();
		}

		/// <summary>
		/// PrepareForModify() runs before the value is set so the line is prepared for modification first.
		/// </summary>
		public void SetManuallyClosed(int value)
		{
			PrepareForModify();
			this.manuallyClosed.SetState(value);
		}
	}
}
