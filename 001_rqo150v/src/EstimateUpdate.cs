using System;

namespace rqo150v
{
	/// <summary>
	/// Updates an Estimate: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class EstimateUpdate : FDR, Dk
	{
		public void K(lF request)
		{
			yWS estimate = new yWS();
			estimate.modify = true;
			try
			{
				Ew(request, estimate);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Estimate to update is missing.");
				}
				estimate.Vn(request.sw("id"));
				if (request.sw("customername") != null)
				{
					estimate.Vr("CustomerName=" + request.sw("customername"));
				}
				if (request.sw("customerid") != null)
				{
					estimate.Vr("CustomerId=" + request.sw("customerid"));
				}
				estimate.Vr("BillingAddress=" + R(request, "billing", estimate.V()));
				estimate.Vr("ShippingAddress=" + R(request, "shipping", estimate.Vr("ShippingAddress")));
				l(request, estimate);
				Y(request, estimate);
				S(request, estimate);
				if (Hu.Fo(request.sw("writetofile")))
				{
					estimate.Update();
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
			info.du("<rsb:info                   desc='Updates an Estimate in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Estimate to update.' required=true/>");
			info.du("<input name=customername    desc='The name of the customer of the Estimate.'/>");
			info.du("<input name=customerid      desc='The id of the customer of the Estimate.'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du(U());
			info.du(Fyi.K);
			info.du(FDR.N);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.aik;
		}
	}
}
