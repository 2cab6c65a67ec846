using System;

namespace rqo150v
{
	/// <summary>
	/// Updates an Estimate: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class EstimateUpdate : QBEstimateBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBEstimateComponent estimate = new QBEstimateComponent();
			// Set before connecting and reading, so the component builds a modify request, not an
			// add.
			estimate.modify = true;
			try
			{
				ConnectComponent(request, estimate);
				// The id is checked after connecting. This exception is also caught below and
				// wrapped again.
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Estimate to update is missing.");
				}
				// Reads the stored Estimate first, so the options below change its values instead
				// of starting from empty.
				estimate.Read(request.GetInput("id"));
				if (request.GetInput("customername") != null)
				{
					estimate.Option("CustomerName=" + request.GetInput("customername"));
				}
				if (request.GetInput("customerid") != null)
				{
					estimate.Option("CustomerId=" + request.GetInput("customerid"));
				}
				// The stored address is the merge base, so address parts missing from the inputs
				// keep their stored values.
				estimate.Option("BillingAddress=" + MergeAddress(request, "billing", estimate.GetBillingAddress()));
				// The shipping base is the component's ShippingAddress option as it stands after
				// Read.
				estimate.Option("ShippingAddress=" + MergeAddress(request, "shipping", estimate.Option("ShippingAddress")));
				SetHeader(request, estimate);
				SetLines(request, estimate);
				LogRequest(request, estimate);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					// Sends the modify request. Custom fields and output follow only if it
					// returns.
					estimate.Update();
					SetCustomFields(request, estimate);
					ReturnResult(request, estimate);
				}
				else
				{
					estimate.Option("FullRequest=True");
					WriteToFile(request, estimate.GetRequestText());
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
			info.Append("<rsb:info                   desc='Updates an Estimate in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Estimate to update.' required=true/>");
			info.Append("<input name=customername    desc='The name of the customer of the Estimate.'/>");
			info.Append("<input name=customerid      desc='The id of the customer of the Estimate.'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBEstimateBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Update;
		}
	}
}
