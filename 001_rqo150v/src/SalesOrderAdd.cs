using System;

namespace rqo150v
{
	/// <summary>
	/// Adds a Sales Order: the customer and addresses, the header and item lines from the inputs, then
	/// sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class SalesOrderAdd : FuA, Dk
	{
		public void K(lF request)
		{
			ynB order = new ynB();
			try
			{
				Ew(request, order);
				if (request.sw("customername") != null)
				{
					order.Uh("CustomerName=" + request.sw("customername"));
				}
				if (request.sw("customerid") != null)
				{
					order.Uh("CustomerId=" + request.sw("customerid"));
				}
				order.Uh("BillingAddress=" + R(request, "billing", ""));
				order.Uh("ShippingAddress=" + R(request, "shipping", ""));
				i(request, order);
				X(request, order);
				t(request, order);
				if (Hu.Fo(request.sw("writetofile")))
				{
					order.Add();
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
			info.du("<rsb:info                   desc='Adds a Sales Order in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=customername    desc='The name of the customer of the Sales Order.'/>");
			info.du("<input name=customerid      desc='The id of the customer of the Sales Order.'/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du(c());
			info.du(Fyi.K);
			info.du(FuA.I);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.ail;
		}
	}
}
