namespace rgo150k
{
	/// <summary>
	/// Root of the HTTP transports; HttpTransportBase holds their settings and HttpTransport sends.
	/// </summary>
	internal abstract class Transport
	{
	}
}
