namespace rqo150v
{
	internal class ItemReceiptAdd : FDz, Dk
	{
		public void K(lF context)
		{
			yny receipt = new yny();

			YE(context, receipt);
			c(context, receipt);
			W(context, receipt);
			if (Hu.Fo(context.sw("writetofile")))
			{
				receipt.eu();
				l(context, receipt);
				X(context, receipt);
			}
			else
			{
				receipt.YW("FullRequest=True");
				Oj(context, receipt.t());
			}
		}

		public string o()
		{
			RD info = new RD();

			info.du("<rsb:info                   desc='Adds a ItemReceipt in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du(a());
			info.du(Fyi.K);
			info.du(U());
			info.du(f());
			info.du(FDz.Q);
			info.du(FDz.x);
			info.du(FDz.bia);
			info.du(FDz.p);
			info.du("</rsb:info>");

			string result = info.ToString();

			return result;
		}

		protected internal override int dM()
		{
			int mode = 0;

			return mode;
		}
	}
}
