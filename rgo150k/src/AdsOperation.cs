namespace rgo150k
{
	/// <summary>
	/// Base of the ads operations: O is the item of the run, kept for a sign-in on retry.
	/// </summary>
	internal abstract class AdsOperation
	{
		protected internal ScriptItem currentItem;
	}
}
