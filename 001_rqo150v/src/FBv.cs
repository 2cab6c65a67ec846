using System;

namespace rqo150v
{
	internal sealed class FBv:FRC
	{
		internal FXv F;
		internal FSH M;
		public FBv(System.Object parent, string propertyName, string xmlName, int addMode, int modMode, int queryMode) :base(parent, propertyName, xmlName, addMode, modMode, queryMode)
		{
			//Txnno, Amount
			M = new FSH(this, "", "TxnID", "TxnID", 0, 0, 2);
			F = new FXv(this, "", "Amount", "Amount", 1, 1, 2);
			bsj = new FRl[2];
			bsj[J++] = M;
			bsj[J++] = F;
            this.R("7.0");
            this.t();
		}
		public override System.String xP()
		{
			return "<ApplyCheckToTxnAdd>";
		}
		public override System.String xr()
		{
			return "</ApplyCheckToTxnAdd>";
		}
		public override System.String xo()
		{
			return "<ApplyCheckToTxnMod>";
		}
		public override System.String xC()
		{
			return "</ApplyCheckToTxnMod>";
		}
	}
}
