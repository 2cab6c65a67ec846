using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Sales Order: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class SalesOrderUpdate : QBSalesOrderBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBSalesOrderComponent order = new QBSalesOrderComponent();
			// Modify is set before connecting and reading, so that the read and the later settings
			// act on an update.
			order.modify = true;
			try
			{
				ConnectComponent(request, order);
				// The id is checked before any read. This exception is itself wrapped by the catch
				// below.
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the SalesOrder to update is missing.");
				}
				// The order is read first so that its current addresses can be the base for the
				// merge below.
				order.Read(request.GetInput("id"));
				// As in add, only a missing input is skipped, and an empty customer input still
				// overwrites the stored one.
				if (request.GetInput("customername") != null)
				{
					order.Option("CustomerName=" + request.GetInput("customername"));
				}
				if (request.GetInput("customerid") != null)
				{
					order.Option("CustomerId=" + request.GetInput("customerid"));
				}
				// Address inputs are merged onto the stored addresses, so address parts that are
				// not given keep their current values.
				order.Option("BillingAddress=" + MergeAddress(request, "billing", order.GetBillingAddress()));
				order.Option("ShippingAddress=" + MergeAddress(request, "shipping", order.GetShippingAddress()));
				SetHeader(request, order);
				SetLines(request, order);
				LogRequest(request, order);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					// Custom fields are set only after the update is sent, and never when writing
					// to a file.
					order.Update();
					SetCustomFields(request, order);
					ReturnResult(request, order);
				}
				else
				{
					order.Option("FullRequest=True");
					WriteToFile(request, order.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Updates a Sales Order in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the SalesOrder to update.' required=true/>");
			info.Append("<input name=customername    desc='The name of the customer of the Sales Order.'/>");
			info.Append("<input name=customerid      desc='The id of the customer of the Sales Order.'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBSalesOrderBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Update;
		}
	}
}
