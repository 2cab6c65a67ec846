namespace rgo150k
{
	/// <summary>
	/// Parameter directions: gd input, GH input and output, sX output.
	/// </summary>
	internal enum ParameterDirectionCode
	{
		gd = 1,
		sX = 2,
		GH = 3,
	}
}
