using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Purchase Order: reads it by id with its lines, applies the inputs in update mode (lines
	/// by their behaviors ADD, UPDATE, DELETE, group member lines within their groups) and sends the
	/// modify request, or writes it to writetofile.
	/// </summary>
	internal class PurchaseOrderUpdate : Fum, Dk
	{
		public void K(lF request)
		{
			ynl entity = new ynl();
			entity.modify = true;
			try
			{
				Ec(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Purchase Order to update is missing.");
				}
				entity.ro(request.sw("id"));
				entity.rT(R(request, "vendor", entity.SE()));
				h(request, entity, "update");
				V(request, entity);
				g(request, entity);
				J(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					U(request, entity);
					c(request, entity);
				}
				else
				{
					entity.rH("FullRequest=True");
					Oj(request, entity.SB());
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
			info.du("<rsb:info                   desc='Updates a Purchase Order in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Purchase Order to update.' required=true/>");
			info.du("<input name=referencenumber desc='Purchase Order reference number.'/>");
			info.du("<input name=deleteabsentlines desc='Lists the line collections (purchaseorderlineitems) whose lines not given are deleted.'/>");
			info.du(c());
			info.du(Fyi.K);
			info.du(Fum.T);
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
