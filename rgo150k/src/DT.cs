namespace rgo150k
{
	/// <summary>
	/// Declares no members, so a subclass inherits nothing from it but object.
	/// </summary>
	internal abstract class DT
	{
	}
}
