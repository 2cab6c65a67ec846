using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a credit memo: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class CreditMemoUpdate : FDA, Dk
	{
		public void K(lF request)
		{
			yWt memo = new yWt();
			memo.modify = true;
			try
			{
				Ew(request, memo);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the CreditMemo to update is missing.");
				}
				memo.Go(request.sw("id"));
				O(request, memo);
				i(request, memo);
				h(request, memo);
				if (Hu.Fo(request.sw("writetofile")))
				{
					memo.Update();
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
			info.du("<rsb:info                   desc='Updates a Credit Memo in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the CreditMemo to update.' required=true/>");
			info.du("<input name=customername    desc='The name of the customer the credit memo is for.'/>");
			info.du("<input name=customerid      desc='The id of the customer the credit memo is for.'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du(D());
			info.du(Fyi.K);
			info.du(FDA.bhx);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.aik;
		}
	}
}
