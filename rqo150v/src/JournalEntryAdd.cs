/*
 * Adds a journal entry: Run connects a QBJournalEntryComponent, applies the header and then the
 * lines from the script inputs, and logs the request. It then either calls Add and returns the
 * result, or writes the full request text to a file when writetofile is given. GetDescription
 * lists the inputs and outputs, including the outputitem choice between one row per transaction
 * and one row per line.
 */
using System;

namespace rqo150v
{
	internal class JournalEntryAdd : JournalEntryBase, IQBOperation
	{
		public void Run(IScriptContext context)
		{
			QBJournalEntryComponent entry = new QBJournalEntryComponent();

			try
			{
				ConnectJournalEntry(context, entry);
				SetHeader(context, entry);
				SetLines(context, entry);
				LogRequest(context, entry);
				if (InputHelper.IsEmpty(context.GetInput("writetofile")))
				{
					entry.Add();
					SetCustomFields(context, entry);
					ReturnResult(context, entry);
				}
				else
				{
					entry.Option("FullRequest=True");
					WriteToFile(context, entry.GetRequestText());
				}
			}
			catch (Exception ex)
			{
				// Every exception from these steps reaches the caller wrapped in a
				// QBOperationException.
				throw new QBOperationException(ex);
			}
		}

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();

			info.Append("<rsb:info             desc='Adds a Journal Entry in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			info.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			info.Append(InputInfo());
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(JournalEntryBase.OutputInfo);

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
