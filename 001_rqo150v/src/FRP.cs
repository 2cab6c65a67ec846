namespace rqo150v
{
	using System;

	/// <summary>
	/// One adjustment line. The XML it builds places a value, quantity and lot adjustment under the
	/// ItemRef.
	/// </summary>
	internal sealed class FRP : FRg, System.ICloneable
	{
		private FSH lotNumber;
		private FPD item;
		private FPF newQuantity;
		private FPF quantityDifference;
		private FXv newValue;
		private FXv valueDifference;

		public FRP() : base()
		{
			this.g("AdjustmentLine", 1, 1, 2);
		}

		public FRP(string data) : base()
		{
			this.g("AdjustmentLine", 1, 1, 2);
			KG(data);
		}

		/// <summary>
		/// This is a shallow copy, so the clone shares its field objects with the source line.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string xI()
		{
			return "AdjustmentLineRet";
		}

		protected internal override void xw()
		{
			this.bsk = new FSH(null, "", "LineId", "TxnLineID", 2, 2, 0);
			this.item = new FPD(null, "", "Item", "ItemRef", 0, 2, 2);
			this.newQuantity = new FPF(null, "", "NewQuantity", "NewQuantity", 1, 2, 1);
			this.newValue = new FXv(null, "", "NewValue", "NewValue", 1, 2, 1);
			this.lotNumber = new FSH(null, "", "LotNumber", "LotNumber", 1, 2, 2);
			this.quantityDifference = new FPF(null, "", "QuantityDifference", "QuantityDifference", 1, 2, 2);
			this.valueDifference = new FXv(null, "", "ValueDifference", "ValueDifference", 2, 2, 0);
			// The seven slots match the seven fields below, with the line ID first.
			this.bsj = new FRl[7];
			this.J = 0;
			this.bsj[this.J++] = this.bsk;
			this.bsj[this.J++] = this.item;
			this.bsj[this.J++] = this.newQuantity;
			this.bsj[this.J++] = this.newValue;
			this.bsj[this.J++] = this.lotNumber;
			this.bsj[this.J++] = this.quantityDifference;
			this.bsj[this.J++] = this.valueDifference;
		}

		public string k()
		{
			return this.item.D();
		}

		public string D()
		{
			return this.item.W();
		}

		public string m()
		{
			return this.quantityDifference.Y();
		}

		public string W()
		{
			return this.valueDifference.l();
		}

		public string n()
		{
			return this.newValue.l();
		}

		public string l()
		{
			return this.newQuantity.Y();
		}

		public string t()
		{
			return this.lotNumber.Y();
		}

		public void m(string value)
		{
			this.item.l(value);
		}

		public void f(string value)
		{
			this.item.i(value);
		}

		public void Q(string value)
		{
			this.lotNumber.xq(value);
		}

		/// <summary>
		/// Setting QuantityDifference clears NewQuantity and NewValue, so the line keeps only one
		/// kind of quantity adjustment.
		/// </summary>
		public void a(string value)
		{
			this.newQuantity.l("");
			this.newValue.V("");
			this.quantityDifference.l(value);
		}

		/// <summary>
		/// Setting a new value clears QuantityDifference, but NewQuantity is kept because it may be
		/// sent inside ValueAdjustment.
		/// </summary>
		public void l(string value)
		{
			this.quantityDifference.l("");
			this.newValue.V(value);
		}

		public void h(string value)
		{
			this.quantityDifference.l("");
			this.newQuantity.l(value);
		}

		internal override string xy()
		{
			RD builder = new RD();
			builder.du(this.xP());
			bool flag = this.item.xT();
			if (!flag)
			{
				throw new FHE(201, "Required field Adjustment ItemRef not specified.");
			}
			builder.du(this.item.xy());
			// When NewValue is set the line becomes a ValueAdjustment, and a NewQuantity is sent
			// with it if one is present. Otherwise it becomes a QuantityAdjustment that needs
			// NewQuantity or QuantityDifference.
			flag = !this.newValue.xT();
			if (!flag)
			{
				builder.du("<ValueAdjustment>");
				flag = !this.newQuantity.xT();
				if (!flag)
				{
					builder.du(this.newQuantity.xy());
				}
				builder.du(this.newValue.xy());
				builder.du("</ValueAdjustment>");
			}
			else
			{
				builder.du("<QuantityAdjustment>");
				flag = this.newQuantity.xT() || this.quantityDifference.xT();
				if (!flag)
				{
					throw new FHE(201, "You must set a NewValue, NewQuantity, or QuantityDifference for each adjustment line.");
				}
				// If both are set, NewQuantity wins and QuantityDifference is left out.
				flag = !this.newQuantity.xT();
				if (!flag)
				{
					builder.du(this.newQuantity.xy());
				}
				else
				{
					flag = !this.quantityDifference.xT();
					if (!flag)
					{
						builder.du(this.quantityDifference.xy());
					}
				}
				builder.du("</QuantityAdjustment>");
			}
			flag = !this.lotNumber.xT();
			if (!flag)
			{
				builder.du("<LotNumberAdjustment>");
				builder.du(this.lotNumber.xy());
				builder.du("</LotNumberAdjustment>");
			}
			builder.du(this.xr());
			return builder.ToString();
		}
	}
}
