using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Journal Entry: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class JournalEntryUpdate : JournalEntryBase, Dk
	{
		public void K(lF request)
		{
			ynu entity = new ynu();
			entity.modify = true;
			try
			{
				Ea(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Journal Entry to update is missing.");
				}
				entity.VG(request.sw("id"));
				SetHeader(request, entity);
				SetLines(request, entity);
				LogRequest(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					SetCustomFields(request, entity);
					ReturnResult(request, entity);
				}
				else
				{
					entity.Vw("FullRequest=True");
					Oj(request, entity.n());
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
			info.du("<rsb:info                   desc='Updates a Journal Entry in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Journal Entry to update.' required=true/>");
			info.du(InputInfo());
			info.du(Fyi.K);
			info.du(JournalEntryBase.OutputInfo);
			info.du("</rsb:info>");
			return info.ToString();
		}

		/// <summary>
		/// Mode 1 marks this as an update operation.
		/// </summary>
		protected internal override int dM()
		{
			return Hd.aik;
		}
	}
}
