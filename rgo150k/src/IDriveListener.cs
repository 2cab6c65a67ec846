namespace rgo150k{
	/// <summary>
	/// Listener of the Drive component: the five Drive events and the eleven HTTP events.
	/// </summary>
	internal interface IDriveListener{
		void OnResource(string id,string etag,string title,string description,int folder,string extension);
		void OnParent(string id,bool isRoot);
		void OnChild(string id,string selfLink);
		void OnChange(string id,string fileId,bool deleted);
		void OnPermission(string id,string etag,int role,int type,string value);
		void OnConnected(int code,string text);
		void OnDisconnected(int code,string text);
		void OnEndTransfer(int direction);
		void OnError(int code,string text);
		void OnHeader(string name,string value);
		void OnSetCookie(string name,string value,string expires,string domain,string path,bool secure);
		void OnStartTransfer(int direction);
		void OnStatus(string version,int code,string text);
		/// <summary>
		/// transferred counts bytes so far, while data carries the chunk for this event.
		/// </summary>
		void OnTransfer(int direction,long transferred,int percent,byte[] data);
		void OnRedirect(string location);
		/// <summary>
		/// accept is an array so that the listener can write its decision back to the caller.
		/// </summary>
		void OnServerCertificate(byte[] certificate,string subject,string issuer,string status,bool[] accept);
	}
}
