using System;

namespace rqo150v
{
	/// <summary>
	/// Updates an invoice: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class InvoiceUpdate : FDX, Dk
	{
		public void K(lF request)
		{
			yWo invoice = new yWo();
			invoice.modify = true;
			try
			{
				Ew(request, invoice);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Invoice to update is missing.");
				}
				invoice.QH(request.sw("id"));
				if (request.sw("customername") != null)
				{
					invoice.Ql("CustomerName=" + request.sw("customername"));
				}
				if (request.sw("customerid") != null)
				{
					invoice.Ql("CustomerId=" + request.sw("customerid"));
				}
				invoice.Ql("BillingAddress=" + R(request, "billing", invoice.g()));
				invoice.Ql("ShippingAddress=" + R(request, "shipping", invoice.cj()));
				k(request, invoice);
				U(request, invoice);
				e(request, invoice);
				if (Hu.Fo(request.sw("writetofile")))
				{
					invoice.Update();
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
			info.du("<rsb:info                   desc='Updates an Invoice in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Invoice to update.' required=true/>");
			info.du("<input name=customername    desc='The name of the customer the invoice is for.'/>");
			info.du("<input name=customerid      desc='The id of the customer the invoice is for.'/>");
			info.du("<input name=referencenumber desc='The transaction reference number.'/>");
			info.du("<input name=deleteabsentlines desc='Deletes the lines not given when it names invoicelineitems.'/>");
			info.du(k());
			info.du(Fyi.K);
			info.du(FDX.bhz);
			info.du("</rsb:info>");
			return info.ToString();
		}

		protected internal override int dM()
		{
			return Hd.aik;
		}
	}
}
