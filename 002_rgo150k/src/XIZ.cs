namespace rgo150k{
	/// <summary>
	/// Listener of the Drive component: the five Drive events and the eleven HTTP events.
	/// </summary>
	internal interface XIZ{
		void w(string id,string etag,string title,string description,int folder,string extension);
		void lp(string id,bool isRoot);
		void ly(string id,string selfLink);
		void Ea(string id,string fileId,bool deleted);
		void i(string id,string etag,int role,int type,string value);
		void ls(int code,string text);
		void lT(int code,string text);
		void Xw(int direction);
		void lb(int code,string text);
		void lR(string name,string value);
		void X(string name,string value,string expires,string domain,string path,bool secure);
		void Xh(int direction);
		void Ei(string version,int code,string text);
		void M(int direction,long transferred,int percent,byte[] data);
		void Nc(string location);
		void j(byte[] certificate,string subject,string issuer,string status,bool[] accept);
	}
}
