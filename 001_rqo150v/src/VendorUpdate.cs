using System;

namespace rqo150v
{
	/// <summary>
	/// Updates a Vendor: reads it by id, applies the inputs in update mode (lines by their
	/// behaviors ADD, UPDATE, DELETE) and sends the modify request, or writes it to writetofile.
	/// </summary>
	internal class VendorUpdate : FuR, Dk
	{
		public void K(lF request)
		{
			ylk entity = new ylk();
			entity.modify = true;
			try
			{
				Eb(request, entity);
				if (Hu.Fo(request.sw("id")))
				{
					throw new Hk("The id of the Vendor to update is missing.");
				}
				entity.GO(request.sw("id"));
				Y(request, entity);
				Q(request, entity);
				if (Hu.Fo(request.sw("writetofile")))
				{
					entity.Update();
					D(request, entity);
					S(request, entity);
				}
				else
				{
					entity.GY("FullRequest=True");
					Oj(request, entity.DA());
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
			info.du("<rsb:info                   desc='Updates a Vendor in QuickBooks.'>");
			info.du(Fyi.i);
			info.du(Fyi.bho);
			info.du(Fyi.h);
			info.du("<input name=id              desc='The id of the Vendor to update.' required=true/>");
			info.du(FuR.l);
			info.du(Fyi.K);
			info.du(FuR.bie);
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
