namespace rqo150v
{
	/// <summary>
	/// The receiver of what XmlEventParser reads: start and end tags (q, u), character data (Characters), and the
	/// rest of a document, which the searches ignore.
	/// </summary>
	internal interface IXmlEventHandler
	{
		// a start tag
		void StartElement(string uri, string localName, string qualifiedName, bool isEmpty);

		// character data
		void Characters(byte[] data);

		void Comment(string text);

		// an end tag
		void EndElement(string uri, string localName, string qualifiedName, bool isEmpty);

		void xb(string text);

		void Ny(int code, string value);

		void Nq(string name, string[] values);

		void xK(string text);

		void xx(string text);

		void xH(string text);

		void ProcessingInstruction(string name, string value);

		void NP(string name, string value);
	}
}
