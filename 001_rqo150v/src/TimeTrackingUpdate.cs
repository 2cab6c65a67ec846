using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a TimeTracking record: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class TimeTrackingUpdate : Fug, Dk
	{
		public void K(lF request)
		{
			yno entity = new yno();
			entity.modify = true;
			try
			{
				YW(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the TimeTracking record to update is missing.");
				}
				entity.HX(request.sw("id"));
				e(request, entity);
				c(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					B(request, entity);
					k(request, entity);
				}
				else
				{
					entity.Hm("FullRequest=True");
					Oj(request, entity.U());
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
			info.du("<rsb:info                   desc='Updates a TimeTracking record in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the TimeTracking record to update.' required=true/>");
			info.du("<input name='duration' desc='The duration of time being tracked, as hours:minutes.'/><input name='date' desc='The date of the transaction.'/>" + Fug.P);
			info.du(Fyi.K);
			info.du(Fug.L);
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
