using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Sales Order: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class SalesOrderUpdate : FuA, Dk
	{
		public void K(lF request)
		{
			ynB order = new ynB();
			order.modify = true;
			try
			{
				Ew(request, order);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the SalesOrder to update is missing.");
				}
				order.UF(request.sw("id"));
				if (request.sw("customername") != null)
				{
					order.Uh("CustomerName=" + request.sw("customername"));
				}
				if (request.sw("customerid") != null)
				{
					order.Uh("CustomerId=" + request.sw("customerid"));
				}
				order.Uh("BillingAddress=" + R(request, "billing", order.k()));
				order.Uh("ShippingAddress=" + R(request, "shipping", order.lO()));
				i(request, order);
				X(request, order);
				t(request, order);
				if (Hu.Fo(request.sw("writetofile")))
				{
					order.Update();
					U(request, order);
					D(request, order);
				}
				else
				{
					order.Uh("FullRequest=True");
					Oj(request, order.lr());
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
			info.du("<rsb:info                   desc='Updates a Sales Order in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the SalesOrder to update.' required=true/>");
			info.du("<input name=customername    desc='The name of the customer of the Sales Order.'/>");
			info.du("<input name=customerid      desc='The id of the customer of the Sales Order.'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du(c());
			info.du(Fyi.K);
			info.du(FuA.I);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.aik;
		}
	}
}
