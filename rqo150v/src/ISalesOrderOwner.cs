namespace rqo150v
{
	/// <summary>
	/// The component that owns a SalesOrder entity (its facade); the entity keeps it in bqd.
	/// </summary>
	internal interface ISalesOrderOwner
	{
	}
}
