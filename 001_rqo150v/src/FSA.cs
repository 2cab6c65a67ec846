namespace rqo150v
{
	/// <summary>
	/// A component that takes a numbered notice (code, text).
	/// </summary>
	internal interface FSA
	{
		void Nr(int code, string text);
	}
}
