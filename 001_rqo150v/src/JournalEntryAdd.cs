using System;

namespace rqo150v
{
	internal class JournalEntryAdd : JournalEntryBase, Dk
	{
		public void K(lF context)
		{
			ynu entry = new ynu();

			try
			{
				Ea(context, entry);
				SetHeader(context, entry);
				SetLines(context, entry);
				LogRequest(context, entry);
				if (Hu.Fo(context.sw("writetofile")))
				{
					entry.t();
					SetCustomFields(context, entry);
					ReturnResult(context, entry);
				}
				else
				{
					entry.Vw("FullRequest=True");
					Oj(context, entry.n());
				}
			}
			catch (Exception ex)
			{
				throw new Hk(ex);
			}
		}

		public string o()
		{
			RD info = new RD();

			info.du("<rsb:info             desc='Adds a Journal Entry in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem'/>");
			info.du(InputInfo());
			info.du(Fyi.K);
			info.du(JournalEntryBase.OutputInfo);

			info.du("</rsb:info>");

			string result = info.ToString();

			return result;
		}

		protected internal override int dM()
		{
			int mode = 0;

			return mode;
		}
	}
}
