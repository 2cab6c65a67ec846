namespace rgo150k
{
	/// <summary>
	/// An operation or table script: M() describes its inputs and outputs, N(ScriptItem) runs it.
	/// </summary>
	internal interface IOperation
	{
		string Describe();
		void Run(ScriptItem item);
	}
}
