using System;

namespace rqo150v
{
	/// <summary>
	/// The owner of the connector RemoteConnectorServer: raises its events to whoever handles them. An Authorization
	/// handler may overrule the result in the one-element array.
	/// </summary>
	internal class ConnectorOwner
	{
		public event Action<string, int, string> Connected;
		public event Action<string, int, string> Disconnected;
		public event Action<string, string> Status;
		public event Action<string, int, string, string, bool[]> Authorization;
		public event Action<string, int, string> Request;
		public event Action<string, int, string> Response;
		public event Action<string, string, string> Header;

		/// <summary>
		/// Every Fire method does nothing when no handler is attached.
		/// </summary>
		public void FireConnected(string id, int code, string text)
		{
			if (Connected != null) Connected(id, code, text);
		}

		public void FireDisconnected(string id, int code, string text)
		{
			if (Disconnected != null) Disconnected(id, code, text);
		}

		public void FireStatus(string id, string message)
		{
			if (Status != null) Status(id, message);
		}

		/// <summary>
		/// A handler changes the outcome by writing accept[0]. With no handler, the value the
		/// caller put there stays.
		/// </summary>
		public void FireAuthorization(string id, int application, string user, string password, bool[] accept)
		{
			if (Authorization != null) Authorization(id, application, user, password, accept);
		}

		public void FireRequest(string id, int application, string data)
		{
			if (Request != null) Request(id, application, data);
		}

		public void FireResponse(string id, int application, string data)
		{
			if (Response != null) Response(id, application, data);
		}

		public void FireHeader(string id, string name, string value)
		{
			if (Header != null) Header(id, name, value);
		}
	}
}
