/*
 * Adds an item receipt through a QBItemReceiptComponent, or writes the request to a file instead
 * of sending it. Run connects, fills the fields from the script inputs and logs the request, then
 * branches on writetofile. GetDescription builds the rsb:info markup from shared input and output
 * fragments of the builder base classes.
 */
namespace rqo150v
{
	internal class ItemReceiptAdd : QBItemReceiptBuilder, IQBOperation
	{
		public void Run(IScriptContext context)
		{
			QBItemReceiptComponent receipt = new QBItemReceiptComponent();

			ConnectItemReceipt(context, receipt);
			SetFields(context, receipt);
			LogRequest(context, receipt);
			if (InputHelper.IsEmpty(context.GetInput("writetofile")))
			{
				receipt.Add();
				SetCustomFields(context, receipt);
				ReturnResult(context, receipt);
			}
			else
			{
				// This branch runs only when writetofile is non-empty: Add is not called, and the
				// option is set before GetRequestText so the written text is produced under it.
				receipt.Option("FullRequest=True");
				WriteToFile(context, receipt.GetRequestText());
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();

			info.Append("<rsb:info                   desc='Adds a ItemReceipt in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(ItemLineInputInfo());
			info.Append(ExpenseLineInputInfo());
			info.Append(QBItemReceiptBuilder.OutputInfo);
			info.Append(QBItemReceiptBuilder.ItemLineOutputInfo);
			info.Append(QBItemReceiptBuilder.ExpenseLineOutputInfo);
			info.Append(QBItemReceiptBuilder.ReceiptCustomFieldOutputInfo);
			info.Append("</rsb:info>");

			string result = info.ToString();

			return result;
		}

		protected internal override int Mode()
		{
			int mode = 0;

			return mode;
		}
	}
}
