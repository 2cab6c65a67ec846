using System;

namespace rqo150v
{
	/// <summary>
	/// Updates an invoice: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class InvoiceUpdate : QBInvoiceBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBInvoiceComponent invoice = new QBInvoiceComponent();
			// Set before connecting and reading, so the component builds a modify request, not an
			// add.
			invoice.modify = true;
			try
			{
				ConnectComponent(request, invoice);
				// The id is checked after connecting. This exception is also caught below and
				// wrapped again.
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Invoice to update is missing.");
				}
				// Reads the stored invoice first, so the options below change its values instead
				// of starting from empty.
				invoice.Read(request.GetInput("id"));
				if (request.GetInput("customername") != null)
				{
					invoice.Option("CustomerName=" + request.GetInput("customername"));
				}
				if (request.GetInput("customerid") != null)
				{
					invoice.Option("CustomerId=" + request.GetInput("customerid"));
				}
				// The stored billing and shipping addresses are the merge bases, so address parts
				// missing from the inputs keep their stored values.
				invoice.Option("BillingAddress=" + MergeAddress(request, "billing", invoice.GetBillingAddress()));
				invoice.Option("ShippingAddress=" + MergeAddress(request, "shipping", invoice.GetShippingAddress()));
				SetHeader(request, invoice);
				SetLines(request, invoice);
				LogRequest(request, invoice);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					// Sends the modify request. Custom fields and output follow only if it
					// returns.
					invoice.Update();
					SetCustomFields(request, invoice);
					ReturnResult(request, invoice);
				}
				else
				{
					invoice.Option("FullRequest=True");
					WriteToFile(request, invoice.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every failure leaves as QBOperationException, including the missing-id one
				// above.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Updates an Invoice in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Invoice to update.' required=true/>");
			info.Append("<input name=customername    desc='The name of the customer the invoice is for.'/>");
			info.Append("<input name=customerid      desc='The id of the customer the invoice is for.'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append("<input name=deleteabsentlines desc='Deletes the lines not given when it names invoicelineitems.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBInvoiceBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Update;
		}
	}
}
