namespace rqo150v
{
	/// <summary>
	/// The component that owns a query (its facade); the query keeps it in bqd.
	/// </summary>
	internal interface IQueryOwner
	{
	}
}
