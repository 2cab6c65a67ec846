namespace rgo150k
{
	/// <summary>
	/// The connection object: the connection properties, by name without spaces, that statements
	/// see as their "_connection" map.
	/// </summary>
	internal class ConnectionSettings
	{
		internal AttributeMap Properties = new AttributeMap();
	}
}
