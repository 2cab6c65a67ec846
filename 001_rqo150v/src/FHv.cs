namespace rqo150v
{
	/// <summary>
	/// The expense lines of a transaction.
	/// </summary>
	internal sealed class FHv : FRi
	{
		internal FHv(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void xs(string reference)
		{
			FRt line = new FRt(reference);
			line.f(a);
			line.S(p);
			f().Add(line);
		}

		/// <summary>
		/// The line at the index, or null when there is none.
		/// </summary>
		public FiA U(int index)
		{
			return index >= 0 && index < f().Count ? (FiA) f()[index] : null;
		}
	}
}
