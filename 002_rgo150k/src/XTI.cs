namespace rgo150k
{
	/// <summary>
	/// Root of the HTTP transports; HttpTransportBase holds their settings and XTY sends.
	/// </summary>
	internal abstract class XTI
	{
	}
}
