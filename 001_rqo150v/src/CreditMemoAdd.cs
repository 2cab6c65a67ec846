using System;

namespace rqo150v
{
	/// <summary>
	/// Adds a credit memo: the customer (and its addresses), the header and item lines from the inputs,
	/// then sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class CreditMemoAdd : FDA, Dk
	{
		public void K(lF request)
		{
			yWt memo = new yWt();
			try
			{
				Ew(request, memo);
				O(request, memo);
				i(request, memo);
				h(request, memo);
				if (Hu.Fo(request.sw("writetofile")))
				{
					memo.Add();
					J(request, memo);
					m(request, memo);
				}
				else
				{
					memo.GD("FullRequest=True");
					Oj(request, memo.gd());
				}
			}
			catch (Exception ex)
			{
				throw new Hk(ex);
			}
		}

		public string o()
		{
			RD info = new RD();
			info.du("<rsb:info                   desc='Adds a Credit Memo in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=customername    desc='The name of the customer the credit memo is for.'/>");
			info.du("<input name=customerid      desc='The id of the customer the credit memo is for.'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.du(D());
			info.du(Fyi.K);
			info.du(FDA.bhx);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.ail;
		}
	}
}
