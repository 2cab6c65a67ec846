using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a credit memo: reads it by id with its lines, applies the inputs in update mode (lines by
	/// their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class CreditMemoUpdate : QBCreditMemoBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBCreditMemoComponent memo = new QBCreditMemoComponent();
			// Modify mode is set before connecting and reading, so the request is built as a
			// modification.
			memo.modify = true;
			try
			{
				ConnectComponent(request, memo);
				// The id is checked only after connecting. This exception is also caught and
				// wrapped below.
				if (InputHelper.IsEmpty(request.GetInput("id")))
				{
					throw new QBOperationException("The id of the CreditMemo to update is missing.");
				}
				// The existing memo is read first, so header and line inputs apply on top of its
				// current values.
				memo.Read(request.GetInput("id"));
				SetHeader(request, memo);
				SetLines(request, memo);
				LogRequest(request, memo);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					// Custom fields are applied only after Update succeeds, never on the
					// write-to-file path.
					memo.Update();
					SetCustomFields(request, memo);
					ReturnResult(request, memo);
				}
				else
				{
					memo.Option("FullRequest=True");
					WriteToFile(request, memo.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every failure, the missing-id one included, is rewrapped as a
				// QBOperationException.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Updates a Credit Memo in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=id              desc='The id of the CreditMemo to update.' required=true/>");
			info.Append("<input name=customername    desc='The name of the customer the credit memo is for.'/>");
			info.Append("<input name=customerid      desc='The id of the customer the credit memo is for.'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBCreditMemoBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Update;
		}
	}
}
