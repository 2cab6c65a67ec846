using System;

namespace rqo150v
{
	/// <summary>
	/// Adds an invoice: the customer and addresses, the header and item lines from the inputs, then
	/// sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class InvoiceAdd : QBInvoiceBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBInvoiceComponent invoice = new QBInvoiceComponent();
			try
			{
				// Connects before any option is set, so every option below is applied to the
				// connected component.
				ConnectComponent(request, invoice);
				// A null check, not IsEmpty: an empty customername is still sent as an empty
				// CustomerName. Only a missing input is skipped.
				if (request.GetInput("customername") != null)
				{
					invoice.Option("CustomerName=" + request.GetInput("customername"));
				}
				if (request.GetInput("customerid") != null)
				{
					invoice.Option("CustomerId=" + request.GetInput("customerid"));
				}
				// Add has no stored address to keep, so each address holds only the parts given in
				// the inputs.
				invoice.Option("BillingAddress=" + MergeAddress(request, "billing", ""));
				invoice.Option("ShippingAddress=" + MergeAddress(request, "shipping", ""));
				SetHeader(request, invoice);
				SetLines(request, invoice);
				LogRequest(request, invoice);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					invoice.Add();
					// Custom fields are applied only after Add returns, so a request written to
					// writetofile never goes through SetCustomFields.
					SetCustomFields(request, invoice);
					ReturnResult(request, invoice);
				}
				else
				{
					// Must be set before GetRequestText so the written text is taken with the full
					// request on.
					invoice.Option("FullRequest=True");
					WriteToFile(request, invoice.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every failure leaves as QBOperationException, wrapping the original.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds an Invoice in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=customername    desc='The name of the customer the invoice is for.'/>");
			info.Append("<input name=customerid      desc='The id of the customer the invoice is for.'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBInvoiceBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Add;
		}
	}
}
