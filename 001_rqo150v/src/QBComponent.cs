namespace rqo150v
{
	/// <summary>
	/// What the components the builders fill (yWj, yno, ...) share: the entity behind them, settings by
	/// name with FullRequest, add, read by id, custom fields, and the request and response texts.
	/// </summary>
	internal abstract class QBComponent
	{
		internal FRq entity;
		private bool fullRequest;

		protected QBComponent(FRq entity)
		{
			this.entity = entity;
		}

		protected string C(string setting)
		{
			return entity.KH(new yDH(setting));
		}

		/// <summary>
		/// "Name=value" sets, "Name" reads. FullRequest=True makes the request text the whole request.
		/// </summary>
		protected string Setting(string setting)
		{
			yDH option = new yDH(setting);
			if (option.f("FullRequest"))
			{
				if (option.W())
				{
					return fullRequest ? "True" : "False";
				}
				fullRequest = option.D();
				return "";
			}
			return entity.KH(option);
		}

		/// <summary>
		/// The request sent last, or the add request as it would be sent now (only the message unless
		/// FullRequest is set).
		/// </summary>
		protected string RequestText()
		{
			if (entity.lastRequest.Length > 0)
			{
				return entity.lastRequest;
			}
			string request = entity.Request(0);
			if (!fullRequest)
			{
				string message = entity.KF() + "Rq>";
				int start = request.IndexOf("<" + message);
				request = request.Substring(start, request.IndexOf("</" + message) + message.Length + 2 - start);
			}
			return request;
		}

		/// <summary>
		/// Sets a custom field (owner 0) of the entity, a list entry or a transaction.
		/// </summary>
		protected void CustomField(string name, string value)
		{
			bool list = entity.K[0].element == "ListID";
			string target = list
				? "<ListDataExtType>" + entity.KG() + "</ListDataExtType><ListObjRef><ListID>" + FHg.k(C("Id")) + "</ListID></ListObjRef>"
				: "<TxnDataExtType>" + entity.KG() + "</TxnDataExtType><TxnID>" + FHg.k(C("Id")) + "</TxnID>";
			entity.c(entity.k(3) + "<DataExtModRq><DataExtMod><OwnerID>0</OwnerID><DataExtName>" + FHg.k(name) + "</DataExtName>" + target + "<DataExtValue>" + FHg.k(value) + "</DataExtValue></DataExtMod></DataExtModRq>" + entity.i(), 3);
		}
	}
}
