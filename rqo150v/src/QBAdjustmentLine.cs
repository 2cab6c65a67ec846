namespace rqo150v
{
	using System;

	/// <summary>
	/// One adjustment line. The XML it builds places a value, quantity and lot adjustment under the
	/// ItemRef.
	/// </summary>
	internal sealed class QBAdjustmentLine : QBLine, System.ICloneable
	{
		private QBTextField lotNumber;
		private QBRefField item;
		private QBDecimalField newQuantity;
		private QBDecimalField quantityDifference;
		private QBMoneyField newValue;
		private QBMoneyField valueDifference;

		public QBAdjustmentLine() : base()
		{
			this.NameLine("AdjustmentLine", 1, 1, 2);
		}

		public QBAdjustmentLine(string data) : base()
		{
			this.NameLine("AdjustmentLine", 1, 1, 2);
			LoadXml(data);
		}

		/// <summary>
		/// This is a shallow copy, so the clone shares its field objects with the source line.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string RetElement()
		{
			return "AdjustmentLineRet";
		}

		protected internal override void CreateFields()
		{
			this.lineId = new QBTextField(null, "", "LineId", "TxnLineID", 2, 2, 0);
			this.item = new QBRefField(null, "", "Item", "ItemRef", 0, 2, 2);
			this.newQuantity = new QBDecimalField(null, "", "NewQuantity", "NewQuantity", 1, 2, 1);
			this.newValue = new QBMoneyField(null, "", "NewValue", "NewValue", 1, 2, 1);
			this.lotNumber = new QBTextField(null, "", "LotNumber", "LotNumber", 1, 2, 2);
			this.quantityDifference = new QBDecimalField(null, "", "QuantityDifference", "QuantityDifference", 1, 2, 2);
			this.valueDifference = new QBMoneyField(null, "", "ValueDifference", "ValueDifference", 2, 2, 0);
			// The seven slots match the seven fields below, with the line ID first.
			this.subFields = new QBField[7];
			this.subFieldCount = 0;
			this.subFields[this.subFieldCount++] = this.lineId;
			this.subFields[this.subFieldCount++] = this.item;
			this.subFields[this.subFieldCount++] = this.newQuantity;
			this.subFields[this.subFieldCount++] = this.newValue;
			this.subFields[this.subFieldCount++] = this.lotNumber;
			this.subFields[this.subFieldCount++] = this.quantityDifference;
			this.subFields[this.subFieldCount++] = this.valueDifference;
		}

		public string ItemId()
		{
			return this.item.ListId();
		}

		public string ItemName()
		{
			return this.item.FullName();
		}

		public string QuantityDifference()
		{
			return this.quantityDifference.Value();
		}

		public string ValueDifference()
		{
			return this.valueDifference.Value();
		}

		public string NewValue()
		{
			return this.newValue.Value();
		}

		public string NewQuantity()
		{
			return this.newQuantity.Value();
		}

		public string LotNumber()
		{
			return this.lotNumber.Value();
		}

		public void SetItemId(string value)
		{
			this.item.SetListId(value);
		}

		public void SetItemName(string value)
		{
			this.item.SetFullName(value);
		}

		public void SetLotNumber(string value)
		{
			this.lotNumber.Store(value);
		}

		/// <summary>
		/// Setting QuantityDifference clears NewQuantity and NewValue, so the line keeps only one
		/// kind of quantity adjustment.
		/// </summary>
		public void SetQuantityDifference(string value)
		{
			this.newQuantity.SetValue("");
			this.newValue.SetAmount("");
			this.quantityDifference.SetValue(value);
		}

		/// <summary>
		/// Setting a new value clears QuantityDifference, but NewQuantity is kept because it may be
		/// sent inside ValueAdjustment.
		/// </summary>
		public void SetNewValue(string value)
		{
			this.quantityDifference.SetValue("");
			this.newValue.SetAmount(value);
		}

		public void SetNewQuantity(string value)
		{
			this.quantityDifference.SetValue("");
			this.newQuantity.SetValue(value);
		}

		internal override string ElementXml()
		{
			StringBuffer builder = new StringBuffer();
			builder.Append(this.AddStartTag());
			bool flag = this.item.HasValue();
			if (!flag)
			{
				throw new RequestException(201, "Required field Adjustment ItemRef not specified.");
			}
			builder.Append(this.item.ElementXml());
			// When NewValue is set the line becomes a ValueAdjustment, and a NewQuantity is sent
			// with it if one is present. Otherwise it becomes a QuantityAdjustment that needs
			// NewQuantity or QuantityDifference.
			flag = !this.newValue.HasValue();
			if (!flag)
			{
				builder.Append("<ValueAdjustment>");
				flag = !this.newQuantity.HasValue();
				if (!flag)
				{
					builder.Append(this.newQuantity.ElementXml());
				}
				builder.Append(this.newValue.ElementXml());
				builder.Append("</ValueAdjustment>");
			}
			else
			{
				builder.Append("<QuantityAdjustment>");
				flag = this.newQuantity.HasValue() || this.quantityDifference.HasValue();
				if (!flag)
				{
					throw new RequestException(201, "You must set a NewValue, NewQuantity, or QuantityDifference for each adjustment line.");
				}
				// If both are set, NewQuantity wins and QuantityDifference is left out.
				flag = !this.newQuantity.HasValue();
				if (!flag)
				{
					builder.Append(this.newQuantity.ElementXml());
				}
				else
				{
					flag = !this.quantityDifference.HasValue();
					if (!flag)
					{
						builder.Append(this.quantityDifference.ElementXml());
					}
				}
				builder.Append("</QuantityAdjustment>");
			}
			flag = !this.lotNumber.HasValue();
			if (!flag)
			{
				builder.Append("<LotNumberAdjustment>");
				builder.Append(this.lotNumber.ElementXml());
				builder.Append("</LotNumberAdjustment>");
			}
			builder.Append(this.AddEndTag());
			return builder.ToString();
		}
	}
}
