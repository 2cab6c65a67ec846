namespace rgo150k
{
	/// <summary>
	/// Row callback of a nested operation run through ru.a.
	/// </summary>
	internal interface Xf
	{
		void E(SM row);
	}
}
