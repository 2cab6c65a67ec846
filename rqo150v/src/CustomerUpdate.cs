using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Customer: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class CustomerUpdate : QBCustomerBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBCustomerComponent entity = new QBCustomerComponent();
			entity.modify = true;
			try
			{
				ConnectCustomer(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Customer to update is missing.");
				}
				entity.Read(request.GetInput("id"));
				this.SetFields(request, entity);
				this.SetShipTos(request, entity);
				this.SetNotes(request, entity);
				entity.SetBillingAddress(MergeAddress(request, "billing", entity.GetBillingAddress()));
				entity.SetShippingAddress(MergeAddress(request, "shipping", entity.GetShippingAddress()));
				this.LogRequest(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					entity.Update();
					base.SetCustomFields(request, entity);
					this.ReturnResult(request, entity);
				}
				else
				{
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
			info.Append("<rsb:info                   desc='Updates a Customer in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Customer to update.' required=true/>");
			info.Append(this.InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBCustomerBuilder.OutputInfo);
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
