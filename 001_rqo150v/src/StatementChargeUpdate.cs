using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a StatementCharge: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class StatementChargeUpdate : FuC, Dk
	{
		public void K(lF request)
		{
			ynS entity = new ynS();
			entity.modify = true;
			try
			{
				Ez(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the StatementCharge to update is missing.");
				}
				entity.HW(request.sw("id"));
				S(request, entity);
				V(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					i(request, entity);
					e(request, entity);
				}
				else
				{
					entity.HR("FullRequest=True");
					Oj(request, entity.Cl());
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
			info.du("<rsb:info                   desc='Updates a StatementCharge in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the StatementCharge to update.' required=true/>");
			info.du(U());
			info.du(Fyi.K);
			info.du(FuC.H);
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
