using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Sales Receipt: reads it by id with its lines, applies the inputs in update mode (lines
	/// by their behaviors ADD, UPDATE, DELETE, group member lines within their groups) and sends the
	/// modify request, or writes it to writetofile.
	/// </summary>
	internal class SalesReceiptUpdate : Fun, Dk
	{
		public void K(lF request)
		{
			ynH entity = new ynH();
			entity.modify = true;
			try
			{
				El(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Sales Receipt to update is missing.");
				}
				entity.Jh(request.sw("id"));
				if (!Hu.Fo(request.sw("customername")))
				{
					entity.e(request.sw("customername"));
				}
				else if (!Hu.Fo(request.sw("customerid")))
				{
					entity.J(request.sw("customerid"));
				}
				entity.p(R(request, "billing", entity.n()));
				entity.Jk(R(request, "shipping", entity.ng()));
				this.U(request, entity);
				this.h(request, entity);
				this.c(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					this.D(request, entity);
					this.Y(request, entity);
				}
				else
				{
					entity.Jq("FullRequest=True");
					Oj(request, entity.nX());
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
			info.du("<rsb:info                   desc='Updates a Sales Receipt in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Sales Receipt to update.' required=true/>");
			info.du("<input name=customername    desc='Customer name the Sales Receipt is recorded under.'/>");
			info.du("<input name=customerid      desc='Customer id the Sales Receipt is recorded under.'/>");
			info.du("<input name=referencenumber desc='Reference number.'/>");
			info.du("<input name=deleteabsentlines desc='Lists the line collections (salesreceiptlineitems) whose lines not given are deleted.'/>");
			info.du(J());
			info.du(Fyi.K);
			info.du(Fun.bid);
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
