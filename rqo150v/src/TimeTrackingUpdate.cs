using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a TimeTracking record: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class TimeTrackingUpdate : QBTimeTrackingBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBTimeTrackingComponent entity = new QBTimeTrackingComponent();
			entity.modify = true;
			try
			{
				ConnectTimeTracking(request, entity);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the TimeTracking record to update is missing.");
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
			info.Append("<rsb:info                   desc='Updates a TimeTracking record in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the TimeTracking record to update.' required=true/>");
			info.Append("<input name='duration' desc='The duration of time being tracked, as hours:minutes.'/><input name='date' desc='The date of the transaction.'/>" + QBTimeTrackingBuilder.InputInfo);
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBTimeTrackingBuilder.OutputInfo);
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
