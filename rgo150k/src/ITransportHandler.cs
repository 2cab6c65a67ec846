namespace rgo150k
{
	/// <summary>
	/// Event handler a transport can be given (HttpTransportBase.SetHandler); the code gives none.
	/// </summary>
	internal interface ITransportHandler
	{
	}
}
