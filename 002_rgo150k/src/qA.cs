namespace rgo150k
{
	/// <summary>
	/// An operation or table script: M() describes its inputs and outputs, N(ru) runs it.
	/// </summary>
	internal interface qA
	{
		string M();
		void N(ru item);
	}
}
