using System;

namespace rqo150v
{
	/// <summary>
	/// Adds a Sales Order: the customer and addresses, the header and item lines from the inputs, then
	/// sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class SalesOrderAdd : QBSalesOrderBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBSalesOrderComponent order = new QBSalesOrderComponent();
			try
			{
				ConnectComponent(request, order);
				// Only a missing input is skipped here, so a given but empty customer name or id
				// is still set.
				if (request.GetInput("customername") != null)
				{
					order.Option("CustomerName=" + request.GetInput("customername"));
				}
				if (request.GetInput("customerid") != null)
				{
					order.Option("CustomerId=" + request.GetInput("customerid"));
				}
				// The base address is empty, so only the billing and shipping inputs make up the
				// addresses.
				order.Option("BillingAddress=" + MergeAddress(request, "billing", ""));
				order.Option("ShippingAddress=" + MergeAddress(request, "shipping", ""));
				SetHeader(request, order);
				SetLines(request, order);
				LogRequest(request, order);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					order.Add();
					// Custom fields are set only after the order is added; when writing to a file
					// they are never set.
					SetCustomFields(request, order);
					ReturnResult(request, order);
				}
				else
				{
					// FullRequest is set before the request text is taken, so the option applies
					// to the written text.
					order.Option("FullRequest=True");
					WriteToFile(request, order.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every failure leaves as a QBOperationException, including one already of that
				// type, which gets wrapped again.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds a Sales Order in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=customername    desc='The name of the customer of the Sales Order.'/>");
			info.Append("<input name=customerid      desc='The id of the customer of the Sales Order.'/>");
			info.Append("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBSalesOrderBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Add;
		}
	}
}
