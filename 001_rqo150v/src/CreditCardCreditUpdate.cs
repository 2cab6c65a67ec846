using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Credit Card Credit: reads it by id with its lines, applies the inputs in update mode (item and
	/// expense lines by their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it
	/// to writetofile.
	/// </summary>
	internal class CreditCardCreditUpdate : FDv, Dk
	{
		public void K(lF request)
		{
			yWq entity = new yWq();
			entity.modify = true;
			try
			{
				Et(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Credit Card Credit to update is missing.");
				}
				entity.Read(request.sw("id"));
				k(request, entity);
				t(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					W(request, entity);
					n(request, entity);
				}
				else
				{
					entity.BN("FullRequest=True");
					Oj(request, entity.O());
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
			info.du("<rsb:info                   desc='Updates a Credit Card Credit in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Credit Card Credit to update.' required=true/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
			info.du(U());
			info.du(FDv.e);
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
