using System;

namespace rqo150v
{
	/// <summary>
	/// Adds an invoice: the customer and addresses, the header and item lines from the inputs, then
	/// sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class InvoiceAdd : FDX, Dk
	{
		public void K(lF request)
		{
			yWo invoice = new yWo();
			try
			{
				Ew(request, invoice);
				if (request.sw("customername") != null)
				{
					invoice.Ql("CustomerName=" + request.sw("customername"));
				}
				if (request.sw("customerid") != null)
				{
					invoice.Ql("CustomerId=" + request.sw("customerid"));
				}
				invoice.Ql("BillingAddress=" + R(request, "billing", ""));
				invoice.Ql("ShippingAddress=" + R(request, "shipping", ""));
				k(request, invoice);
				U(request, invoice);
				e(request, invoice);
				if (Hu.Fo(request.sw("writetofile")))
				{
					invoice.Add();
					V(request, invoice);
					l(request, invoice);
				}
				else
				{
					invoice.Ql("FullRequest=True");
					Oj(request, invoice.cg());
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
			info.du("<rsb:info                   desc='Adds an Invoice in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=customername    desc='The name of the customer the invoice is for.'/>");
			info.du("<input name=customerid      desc='The id of the customer the invoice is for.'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.du(k());
			info.du(Fyi.K);
			info.du(FDX.bhz);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.ail;
		}
	}
}
