namespace rqo150v
{
	/// <summary>
	/// Finds Vendors by id or by name (qb:id, qb:editsequence, ...), for a ListMerge.
	/// </summary>
	internal class Fvk : QBSearchEntity
	{
		public Fvk() : base("Vendor")
		{
		}
	}
}
