using System;

namespace rqo150v
{
	/// <summary>
	/// Adds an employee: its fields, address and earnings entries from the inputs, then sends it and
	/// writes it back as a row, or writes the request to writetofile.
	/// </summary>
	internal class EmployeeAdd : QBEmployeeBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBEmployeeComponent employee = new QBEmployeeComponent();
			try
			{
				// Fields are set and the request logged before the branch, so both paths log the
				// same request.
				ConnectComponent(request, employee);
				SetFields(request, employee);
				LogRequest(request, employee);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					// Add is called on the entity. Custom fields and the result row follow only
					// when it succeeds.
					employee.entity.Add();
					SetCustomFields(request, employee);
					ReturnResult(request, employee);
				}
				else
				{
					// No Add happens here: the full request text goes to writetofile.
					employee.Option("FullRequest=True");
					WriteToFile(request, employee.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every failure leaves as a QBOperationException.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds an Employee in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=name            desc='The name of the employee.'/>");
			info.Append("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be an employee.' default='employee' values='employee,earnings'/>");
			info.Append(EntityInputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBEmployeeBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Add;
		}
	}
}
