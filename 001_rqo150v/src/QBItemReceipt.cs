namespace rqo150v
{
	/// <summary>
	/// An item receipt: vendor, AP account, date, reference number and memo, the transactions linked
	/// to it, and its expense, item and item-group lines, in the order of ItemReceiptAdd (with the
	/// returned fields in the order of ItemReceiptRet).
	/// </summary>
	internal sealed class QBItemReceipt : FBF
	{
		public QBItemReceipt(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "ItemReceipt";
		}

		internal override int xj()
		{
			return 17;
		}

		internal override int xL()
		{
			return 19;
		}

		protected internal override void Kz()
		{
			base.Kz();
			btr = new FXv(this, "", "Amount", "TotalAmount", 2, 2);
			bte = new FPm(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			K = new FRl[]
			{
				((FBk) this).h,
				u,
				((FBk) this).Y,
				n,
				y,
				btt,
				x,
				U,
				btr,
				s,
				btf,
				q,
				btq,
				A,
				v,
				bte,
				bts,
				((FRz) this).s,
				j,
				((FBk) this).e,
				((FRX) this).A,
				((FRX) this).n,
				N
			};
			((FRq) this).s = K.Length;
		}
	}
}
