namespace rqo150v
{
	/// <summary>
	/// A component that reports a status message.
	/// </summary>
	internal interface FXl
	{
		void xy(string message);
	}
}
