using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Check: reads it by id with its lines, applies the inputs in update mode (item and
	/// expense lines by their behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it
	/// to writetofile.
	/// </summary>
	internal class CheckUpdate : FDD, Dk
	{
		public void K(lF request)
		{
			yWW entity = new yWW();
			entity.modify = true;
			try
			{
				EP(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Check to update is missing.");
				}
				entity.Read(request.sw("id"));
				m(request, entity);
				D(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					g(request, entity);
					B(request, entity);
				}
				else
				{
					entity.CA("FullRequest=True");
					Oj(request, entity.jO());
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
			info.du("<rsb:info                   desc='Updates a Check in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Check to update.' required=true/>");
			info.du("<input name='outputitem'    desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
			info.du(R()+Fyi.K+h()+i());
			info.du(FDD.bhu+FDD.J+FDD.c);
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
