namespace rqo150v
{
	/// <summary>
	/// The receiver of what FHt reads: start and end tags (q, u), character data (xd), and the
	/// rest of a document, which the searches ignore.
	/// </summary>
	internal interface FHD
	{
		// a start tag
		void q(string uri, string localName, string qualifiedName, bool isEmpty);

		// character data
		void xd(byte[] data);

		void xN(string text);

		// an end tag
		void u(string uri, string localName, string qualifiedName, bool isEmpty);

		void xb(string text);

		void Ny(int code, string value);

		void Nq(string name, string[] values);

		void xK(string text);

		void xx(string text);

		void xH(string text);

		void Nu(string name, string value);

		void NP(string name, string value);
	}
}
