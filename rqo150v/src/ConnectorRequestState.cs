namespace rqo150v
{
	/// <summary>
	/// The state of one connection of RemoteConnectorServer: v is 4 (awaiting the request line), 2 (headers), 3
	/// (body) or 0 (refused); the header values and the body read so far. It equals its
	/// connection id, so the list of states is searched by id.
	/// </summary>
	internal class ConnectorRequestState
	{
		internal string connectionId;
		internal int state;
		internal string body = "";
		internal int contentLength;
		internal string authorization = "";
		internal string qbxmlVersion = "";
		internal string syncVersion = "";
		internal int interactionType = -1;
		internal string applicationName = "";
		internal string companyFile = "";
		internal int connectionMode;
		internal string messageIntegrityCode = "";
		internal string authFlags = "";
		internal bool pointOfSale;
		internal bool practice;
		internal string pointOfSaleVersion = "";
		internal int delayAfterOpen;
		internal int applicationIndex = -1;

		public ConnectorRequestState(string id, int state)
		{
			connectionId = id;
			this.state = state;
		}

		public override bool Equals(object other)
		{
			return other is ConnectorRequestState ? ((ConnectorRequestState)other).connectionId == connectionId : connectionId.Equals(other);
		}

		public override int GetHashCode()
		{
			return connectionId.GetHashCode();
		}
	}
}
