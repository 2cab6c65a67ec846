namespace rgo150k
{
	/// <summary>
	/// Row callback of a nested operation run through ScriptItem.RunNested.
	/// </summary>
	internal interface IRowCallback
	{
		void OnRow(AttributeMap row);
	}
}
