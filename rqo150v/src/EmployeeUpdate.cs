using System;

namespace rqo150v
{
	/// <summary>
	/// Updates an employee: reads it by id, applies the inputs in update mode (earnings entries by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class EmployeeUpdate : QBEmployeeBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBEmployeeComponent employee = new QBEmployeeComponent();
			employee.modify = true;
			try
			{
				ConnectComponent(request, employee);
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the Employee to update is missing.");
				}
				employee.Read(request.GetInput("id"));
				SetFields(request, employee);
				LogRequest(request, employee);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					employee.Update();
					SetCustomFields(request, employee);
					ReturnResult(request, employee);
				}
				else
				{
					employee.Option("FullRequest=True");
					WriteToFile(request, employee.GetRequestText());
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
			info.Append("<rsb:info                   desc='Updates an Employee in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the Employee to update.' required=true/>");
			info.Append(EntityInputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBEmployeeBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Update;
		}
	}
}
