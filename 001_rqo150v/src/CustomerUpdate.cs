using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Customer: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class CustomerUpdate : FDn, Dk
	{
		public void K(lF request)
		{
			yWj entity = new yWj();
			entity.modify = true;
			try
			{
				EY(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Customer to update is missing.");
				}
				entity.US(request.sw("id"));
				this.Y(request, entity);
				this.g(request, entity);
				this.n(request, entity);
				entity.c(R(request, "billing", entity.X()));
				entity.Uf(R(request, "shipping", entity.VP()));
				this.rr(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					base.O(request, entity);
					this.J(request, entity);
				}
				else
				{
					entity.Ul("FullRequest=True");
					Oj(request, entity.VQ());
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
			info.du("<rsb:info                   desc='Updates a Customer in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Customer to update.' required=true/>");
			info.du(this.n());
			info.du(Fyi.K);
			info.du(FDn.S);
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
