namespace rqo150v
{
	/// <summary>
	/// A component that reports a status message.
	/// </summary>
	internal interface IStatusReporter
	{
		void ReportStatus(string message);
	}
}
