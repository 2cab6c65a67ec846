namespace rqo150v
{
	/// <summary>
	/// Marks a server component.
	/// </summary>
	internal interface IServerComponent
	{
	}
}
