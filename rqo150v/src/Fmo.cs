namespace rqo150v
{
	/// <summary>
	/// Finds Accounts by id or by name (qb:id, qb:editsequence, ...), for a ListMerge.
	/// </summary>
	internal class Fmo : QBSearchEntity
	{
		public Fmo() : base("Account")
		{
		}
	}
}
