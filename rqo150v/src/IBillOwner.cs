namespace rqo150v
{
	/// <summary>
	/// The component that owns a Bill entity (its facade); the entity keeps it in bqd.
	/// </summary>
	internal interface IBillOwner
	{
	}
}
