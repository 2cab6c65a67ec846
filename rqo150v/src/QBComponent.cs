namespace rqo150v
{
	/// <summary>
	/// What the components the builders fill (QBCustomerComponent, QBTimeTrackingComponent, ...) share: the entity behind them, settings by
	/// name with FullRequest, add, read by id, custom fields, and the request and response texts.
	/// </summary>
	internal abstract class QBComponent
	{
		internal QBEntityModel entity;
		internal bool modify;
		private bool fullRequest;

		protected QBComponent(QBEntityModel entity)
		{
			this.entity = entity;
		}

		protected string EntitySetting(string setting)
		{
			return entity.HandleSetting(new ConfigSetting(setting));
		}

		/// <summary>
		/// "Name=value" sets, "Name" reads. FullRequest=True makes the request text the whole request.
		/// </summary>
		protected string Setting(string setting)
		{
			ConfigSetting option = new ConfigSetting(setting);
			if (option.IsNamed("FullRequest"))
			{
				if (option.IsRead())
				{
					return fullRequest ? "True" : "False";
				}
				fullRequest = option.BoolValue();
				return "";
			}
			return entity.HandleSetting(option);
		}

		/// <summary>
		/// Modifies the entity (loaded before with its id) and loads what comes back.
		/// </summary>
		internal void Update()
		{
			entity.Modify();
		}

		/// <summary>
		/// The add (or, when modify is set, modify) request sent last, or as it would be sent now (only
		/// the message unless FullRequest is set).
		/// </summary>
		protected string RequestText()
		{
			string element = modify ? entity.ModElement() : entity.AddElement();
			if (entity.lastRequest.IndexOf("<" + element + "Rq>") >= 0)
			{
				return entity.lastRequest;
			}
			string request = entity.Request(modify ? 1 : 0);
			if (!fullRequest)
			{
				string message = element + "Rq>";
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
			bool list = entity.slots[0].element == "ListID";
			string target = list
				? "<ListDataExtType>" + entity.EntityName() + "</ListDataExtType><ListObjRef><ListID>" + XmlPathDocument.Escape(EntitySetting("Id")) + "</ListID></ListObjRef>"
				: "<TxnDataExtType>" + entity.EntityName() + "</TxnDataExtType><TxnID>" + XmlPathDocument.Escape(EntitySetting("Id")) + "</TxnID>";
			entity.Send(entity.EnvelopeStart(3) + "<DataExtModRq><DataExtMod><OwnerID>0</OwnerID><DataExtName>" + XmlPathDocument.Escape(name) + "</DataExtName>" + target + "<DataExtValue>" + XmlPathDocument.Escape(value) + "</DataExtValue></DataExtMod></DataExtModRq>" + entity.EnvelopeEnd(), 3);
		}
	}
}
