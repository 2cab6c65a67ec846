namespace rqo150v
{
	/// <summary>
	/// A component that takes a numbered notice (code, text).
	/// </summary>
	internal interface INoticeReceiver
	{
		void Notify(int code, string text);
	}
}
