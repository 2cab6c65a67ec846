namespace rqo150v
{
	/// <summary>
	/// An expense line as its collection hands it out.
	/// </summary>
	internal interface IExpenseLine
	{
	}
}
