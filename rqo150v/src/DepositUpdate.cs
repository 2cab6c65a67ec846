using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Deposit: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class DepositUpdate : QBDepositBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBDepositComponent entity = new QBDepositComponent();
			entity.modify = true;
			try
			{
				ConnectDeposit(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Deposit to update is missing.");
				}
				entity.Read(request.GetInput("id"));
				this.SetHeader(request, entity);
				this.LogRequest(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					entity.Update();
					this.SetCustomFields(request, entity);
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
			info.Append("<rsb:info                   desc='Updates a Deposit in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Deposit to update.' required=true/>");
			info.Append(this.InputInfo() + this.LineInputInfo() + QBDepositBuilder.OutputInfo);
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBDepositBuilder.LineOutputInfo);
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
