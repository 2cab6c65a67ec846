namespace rgo150k
{
	/// <summary>
	/// An operation or table script: Describe() describes its inputs and outputs, Run(ScriptItem) runs it.
	/// </summary>
	internal interface IOperation
	{
		string Describe();
		void Run(ScriptItem item);
	}
}
