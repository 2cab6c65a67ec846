namespace rqo150v
{
	/// <summary>
	/// An error in a request's content: a missing or invalid field, or a QBXMLVersion too low for it.
	/// </summary>
	internal class RequestException : ComponentException
	{
		public RequestException(int code, string message) : base(code, message)
		{
		}

		// the third argument is further detail, which a search error has none of
		public RequestException(int code, string message, string detail) : base(code, message)
		{
		}
	}
}
