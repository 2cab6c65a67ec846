using System;

namespace rqo150v
{
	/// <summary>
	/// Adds a credit memo: the customer (and its addresses), the header and item lines from the inputs,
	/// then sends it and writes it back as rows, or writes the request to writetofile.
	/// </summary>
	internal class CreditMemoAdd : QBCreditMemoBuilder, IQBOperation
	{
		public void Run(IScriptContext request)
		{
			QBCreditMemoComponent memo = new QBCreditMemoComponent();
			try
			{
				// The request is logged before the branch, so it's recorded whether it is sent or
				// written to file.
				ConnectComponent(request, memo);
				SetHeader(request, memo);
				SetLines(request, memo);
				LogRequest(request, memo);
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					memo.Add();
					// Custom fields are applied only after Add succeeds, so a written-to-file
					// request carries none.
					SetCustomFields(request, memo);
					ReturnResult(request, memo);
				}
				else
				{
					// Add is never called on this path: the full request text goes to the file
					// instead.
					memo.Option("FullRequest=True");
					WriteToFile(request, memo.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every failure, connection errors included, leaves as a QBOperationException.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info                   desc='Adds a Credit Memo in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name=customername    desc='The name of the customer the credit memo is for.'/>");
			info.Append("<input name=customerid      desc='The id of the customer the credit memo is for.'/>");
			info.Append("<input name=referencenumber desc='The transaction reference number.'/>");
			info.Append("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBCreditMemoBuilder.OutputInfo);
			info.Append("</rsb:info>");
			return info.ToString();
		}

		protected internal override int Mode()
		{
			return BuilderMode.Add;
		}
	}
}
