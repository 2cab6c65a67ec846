using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Item Receipt: reads it by id with its lines, applies the inputs in update mode (item and
	/// expense lines by their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it
	/// to writetofile.
	/// </summary>
	internal class ItemReceiptUpdate : FDz, Dk
	{
		public void K(lF request)
		{
			yny entity = new yny();
			entity.modify = true;
			try
			{
				YE(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Item Receipt to update is missing.");
				}
				entity.Read(request.sw("id"));
				c(request, entity);
				W(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					l(request, entity);
					X(request, entity);
				}
				else
				{
					entity.YW("FullRequest=True");
					Oj(request, entity.t());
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
			info.du("<rsb:info                   desc='Updates a Item Receipt in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Item Receipt to update.' required=true/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
			info.du(a()+Fyi.K+U()+f());
			info.du(FDz.Q+FDz.x+FDz.bia+FDz.p);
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
