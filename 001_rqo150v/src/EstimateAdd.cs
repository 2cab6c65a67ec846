using System;

namespace rqo150v
{
	/// <summary>
	/// Adds an Estimate: the customer and addresses, the header and item lines from the inputs, then
	/// sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class EstimateAdd : FDR, Dk
	{
		public void K(lF request)
		{
			yWS estimate = new yWS();
			try
			{
				Ew(request, estimate);
				if (request.sw("customername") != null)
				{
					estimate.Vr("CustomerName=" + request.sw("customername"));
				}
				if (request.sw("customerid") != null)
				{
					estimate.Vr("CustomerId=" + request.sw("customerid"));
				}
				estimate.Vr("BillingAddress=" + R(request, "billing", ""));
				estimate.Vr("ShippingAddress=" + R(request, "shipping", ""));
				l(request, estimate);
				Y(request, estimate);
				S(request, estimate);
				if (Hu.Fo(request.sw("writetofile")))
				{
					estimate.Add();
					W(request, estimate);
					J(request, estimate);
				}
				else
				{
					estimate.Vr("FullRequest=True");
					Oj(request, estimate.Th());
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
			info.du("<rsb:info                   desc='Adds an Estimate in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=customername    desc='The name of the customer of the Estimate.'/>");
			info.du("<input name=customerid      desc='The id of the customer of the Estimate.'/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du(U());
			info.du(Fyi.K);
			info.du(FDR.N);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.ail;
		}
	}
}
