namespace rqo150v
{
	/// <summary>
	/// An item line: item, description, quantity, price (rate, price level or cost), class, amount,
	/// inventory site, serial or lot number, customer and billable status, tax code, override account,
	/// part number, closed flag and the link to another transaction's line.
	/// </summary>
	internal class FRj : FRg
	{
		protected internal FPD bsm;
		protected internal FSH b;
		protected internal FPF M;
		protected internal FSH d;
		protected internal FPF bss;
		protected internal FPD r;
		protected internal FXv H;
		protected internal FPD bsn;
		protected internal FPD v;
		protected internal FSH bsr;
		protected internal FSH bso;
		protected internal FSS F;
		protected internal FPD O;
		protected internal FSH u;
		protected internal FSH h;
		protected internal FSH linkTxnId;
		protected internal FSH linkTxnLineId;

		protected internal override void xw()
		{
			this.bsk = new FSH(null, "", "LineId", "TxnLineID", 2, 0, 2);
			this.bsm = new FPD(null, "", "Item", "ItemRef", 1, 1, 2);
			this.b = new FSH(null, "", "Description", "Desc", 1, 1, 2, 4095);
			this.M = new FPF(null, "", "Quantity", "Quantity", 1, 1, 2);
			this.d = new FSH(null, "", "UnitOfMeasure", "UnitOfMeasure", 1, 1, 2, 31);
			this.m = new FPF(null, "", "Rate", "Rate", 1, 1, 2);
			this.bss = new FPF(null, "", "RatePercent", "RatePercent", 1, 1, 2);
			this.r = new FPD(null, "", "Class", "ClassRef", 1, 1, 2);
			this.H = new FXv(null, "", "Amount", "Amount", 1, 1, 2);
			this.bsn = new FPD(null, "", "InventorySite", "InventorySiteRef", 1, 1, 2);
			this.v = new FPD(null, "", "InventorySiteLocation", "InventorySiteLocationRef", 1, 1, 2);
			this.bsr = new FSH(null, "", "SerialNumber", "SerialNumber", 1, 1, 2, 4095);
			this.bso = new FSH(null, "", "LotNumber", "LotNumber", 1, 1, 2, 40);
			this.F = new FSS(null, "", "ServiceDate", "ServiceDate", 1, 1, 2);
			this.O = new FPD(null, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			this.u = new FSH(null, "", "Other1", "Other1", 1, 1, 2, 29);
			this.h = new FSH(null, "", "Other2", "Other2", 1, 1, 2, 29);
			this.linkTxnId = new FSH(null, "", "LinkToTxnId", "TxnID", 1, 2, 2);
			this.linkTxnLineId = new FSH(null, "", "LinkToTxnLineId", "TxnLineID", 1, 2, 2);
			this.bsj = new FRl[] { bsk, bsm, b, M, d, m, bss, new FPD(null, "", "PriceLevel", "PriceLevelRef", 1, 1, 2), new FPF(null, "", "Cost", "Cost", 1, 1, 2), r, H, bsn, v, bsr, bso, F, new FPD(null, "", "Customer", "CustomerRef", 1, 1, 2), new FSH(null, "", "BillableStatus", "BillableStatus", 1, 1, 2), O, new FPD(null, "", "OverrideItemAccount", "OverrideItemAccountRef", 1, 1, 2), new FSH(null, "", "ManufacturerPartNumber", "ManufacturerPartNumber", 1, 1, 2, 31), new FPy(null, false, "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2), u, h };
			this.J = bsj.Length;
		}

		/// <summary>
		/// On add, a line linked to another transaction's line carries a LinkToTxn aggregate last.
		/// </summary>
		internal override string xy()
		{
			string xml = base.xy();
			if (L == 1 || !linkTxnId.xT() || xml.Length == 0)
			{
				return xml;
			}
			string link = "<LinkToTxn>" + linkTxnId.xy() + linkTxnLineId.xy() + "</LinkToTxn>";
			string close = xr();
			return xml.Substring(0, xml.Length - close.Length) + link + close;
		}

		internal override bool xT()
		{
			return base.xT() || linkTxnId.xT();
		}

		public string l()
		{
			return bsn.D();
		}

		public void S(string id)
		{
			bsn.l(id);
		}

		public string i()
		{
			return bsn.W();
		}

		public void D(string siteName)
		{
			bsn.i(siteName);
		}

		public string Vr()
		{
			return bsr.Y();
		}

		public void TV(string serial)
		{
			bsr.S(serial);
		}

		public string VW()
		{
			return bso.Y();
		}

		public void Ts(string lot)
		{
			bso.S(lot);
		}

		public string Vt()
		{
			return linkTxnId.Y();
		}

		public void Tu(string txnId)
		{
			linkTxnId.S(txnId);
		}

		public string Vy()
		{
			return linkTxnLineId.Y();
		}

		public void TF(string txnLineId)
		{
			linkTxnLineId.S(txnLineId);
		}

		/// <summary>
		/// Prepares the line for a modify request: a line that has a line ID is written as a Mod line.
		/// </summary>
		public void Vo()
		{
			if (bsk.xT())
			{
				L = 1;
			}
		}
	}
}
