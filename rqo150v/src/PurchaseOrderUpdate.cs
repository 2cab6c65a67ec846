using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Purchase Order: reads it by id with its lines, applies the inputs in update mode (lines
	/// by their behaviors ADD, UPDATE, DELETE, group member lines within their groups) and sends the
	/// modify request, or writes it to writetofile.
	/// </summary>
	internal class PurchaseOrderUpdate : QBPurchaseOrderBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBPurchaseOrderComponent entity = new QBPurchaseOrderComponent();
			entity.modify = true;
			try
			{
				ConnectPurchaseOrder(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Purchase Order to update is missing.");
				}
				entity.Read(request.GetInput("id"));
				entity.SetVendorAddress(MergeAddress(request, "vendor", entity.GetVendorAddress()));
				ApplyShipTo(request, entity, "update");
				SetHeader(request, entity);
				SetLines(request, entity);
				LogRequest(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					entity.Update();
					SetCustomFields(request, entity);
					ReturnResult(request, entity);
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
			info.Append("<rsb:info                   desc='Updates a Purchase Order in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Purchase Order to update.' required=true/>");
			info.Append("<input name=referencenumber desc='Purchase Order reference number.'/>");
			info.Append("<input name=deleteabsentlines desc='Lists the line collections (purchaseorderlineitems) whose lines not given are deleted.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBPurchaseOrderBuilder.OutputInfo);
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
