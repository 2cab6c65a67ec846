namespace rgo150k
{
	/// <summary>
	/// Command types: uA text, YZ stored procedure, bar table direct.
	/// </summary>
	internal enum CommandTypeCode
	{
		uA = 1,
		YZ = 4,
		bar = 512,
	}
}
