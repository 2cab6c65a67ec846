using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Deposit: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class DepositUpdate : FDC, Dk
	{
		public void K(lF request)
		{
			yWB entity = new yWB();
			entity.modify = true;
			try
			{
				EU(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Deposit to update is missing.");
				}
				entity.lJ(request.sw("id"));
				this.Q(request, entity);
				this.i(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					this.X(request, entity);
					this.J(request, entity);
				}
				else
				{
					entity.lW("FullRequest=True");
					Oj(request, entity.rr());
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
			info.du("<rsb:info                   desc='Updates a Deposit in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Deposit to update.' required=true/>");
			info.du(this.V() + this.t() + FDC.s);
			info.du(Fyi.K);
			info.du(FDC.bhy);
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
