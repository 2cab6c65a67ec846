using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Credit Card Charge: reads it by id with its lines, applies the inputs in update mode (item and
	/// expense lines by their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it
	/// to writetofile.
	/// </summary>
	internal class CreditCardChargeUpdate : QBCreditCardChargeBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBCreditCardChargeComponent entity = new QBCreditCardChargeComponent();
			entity.modify = true;
			try
			{
				ConnectCreditCardCharge(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Credit Card Charge to update is missing.");
				}
				entity.Read(request.GetInput("id"));
				SetFields(request, entity);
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
			info.Append("<rsb:info                   desc='Updates a Credit Card Charge in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Credit Card Charge to update.' required=true/>");
			info.Append("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
			info.Append(InputInfo());
			info.Append(QBCreditCardChargeBuilder.OutputInfo);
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
