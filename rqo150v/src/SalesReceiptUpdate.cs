using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Sales Receipt: reads it by id with its lines, applies the inputs in update mode (lines
	/// by their behaviors ADD, UPDATE, DELETE, group member lines within their groups) and sends the
	/// modify request, or writes it to writetofile.
	/// </summary>
	internal class SalesReceiptUpdate : QBSalesReceiptBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBSalesReceiptComponent entity = new QBSalesReceiptComponent();
			// Modify is set before connecting and reading, so that the component builds a modify
			// request.
			entity.modify = true;
			try
			{
				ConnectSalesReceipt(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					// A missing id stops the run before any read, and the catch wraps this
					// exception again.
					throw new QBOperationException("The id of the Sales Receipt to update is missing.");
				}
				entity.Read(request.GetInput("id"));
				// Empty inputs are skipped, and the customer name wins: when both are given, the
				// customer id is ignored.
				if (!InputHelper.IsEmpty(request.GetInput("customername")))
				{
					entity.SetCustomerName(request.GetInput("customername"));
				}
				else if (!InputHelper.IsEmpty(request.GetInput("customerid")))
				{
					entity.SetCustomerId(request.GetInput("customerid"));
				}
				// The stored addresses read by id are the base, so only the given address parts
				// change.
				entity.SetBillingAddress(MergeAddress(request, "billing", entity.GetBillingAddress()));
				entity.SetShippingAddress(MergeAddress(request, "shipping", entity.GetShippingAddress()));
				this.SetHeader(request, entity);
				this.SetLines(request, entity);
				this.LogRequest(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					// Custom fields are set only after the update, and they are left out of a
					// written file.
					entity.Update();
					this.SetCustomFields(request, entity);
					this.ReturnResult(request, entity);
				}
				else
				{
					// FullRequest is set before the text is taken, so the written file holds the
					// request as this option shapes it.
					entity.Option("FullRequest=True");
					WriteToFile(request, entity.GetRequestText());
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
			info.Append("<rsb:info                   desc='Updates a Sales Receipt in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Sales Receipt to update.' required=true/>");
			info.Append("<input name=customername    desc='Customer name the Sales Receipt is recorded under.'/>");
			info.Append("<input name=customerid      desc='Customer id the Sales Receipt is recorded under.'/>");
			info.Append("<input name=referencenumber desc='Reference number.'/>");
			info.Append("<input name=deleteabsentlines desc='Lists the line collections (salesreceiptlineitems) whose lines not given are deleted.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBSalesReceiptBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		/// <summary>
		/// Mode 1 marks this as an update operation.
		/// </summary>
		protected internal override int Mode()
		{
			return BuilderMode.Update;
		}
	}
}
