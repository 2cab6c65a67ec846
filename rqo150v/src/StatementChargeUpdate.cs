using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a StatementCharge: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class StatementChargeUpdate : QBStatementChargeBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBStatementChargeComponent entity = new QBStatementChargeComponent();
			entity.modify = true;
			try
			{
				ConnectStatementCharge(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the StatementCharge to update is missing.");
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
			info.Append("<rsb:info                   desc='Updates a StatementCharge in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the StatementCharge to update.' required=true/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBStatementChargeBuilder.OutputInfo);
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
