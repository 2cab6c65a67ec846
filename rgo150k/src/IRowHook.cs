namespace rgo150k
{
	/// <summary>
	/// Per-row hook of a query operation, called for each row parsed from a response.
	/// </summary>
	internal interface IRowHook
	{
		void HandleRow(ScriptItem item);
	}
}
