namespace rqo150v
{
	/// <summary>
	/// Finds Customers by id or by name (qb:id, qb:editsequence, ...), for a ListMerge.
	/// </summary>
	internal class FEv : QBSearchEntity
	{
		public FEv() : base("Customer")
		{
		}
	}
}
