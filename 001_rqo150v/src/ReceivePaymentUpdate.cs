using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a ReceivePayment: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class ReceivePaymentUpdate : Fuv, Dk
	{
		public void K(lF request)
		{
			ynj entity = new ynj();
			entity.modify = true;
			try
			{
				Es(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the ReceivePayment to update is missing.");
				}
				entity.wu(request.sw("id"));
				S(request, entity);
				l(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					c(request, entity);
					X(request, entity, "Update ReceivePayment Success.");
				}
				else
				{
					entity.wd("FullRequest=True");
					Oj(request, entity.e());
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
			info.du("<rsb:info                   desc='Updates a ReceivePayment in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the ReceivePayment to update.' required=true/>");
			info.du(V());
			info.du(Fyi.K);
			info.du(Fuv.bic);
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
