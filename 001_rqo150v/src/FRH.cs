namespace rqo150v
{
	/// <summary>
	/// The lines of an inventory adjustment (FRP lines).
	/// </summary>
	internal sealed class FRH : FRi
	{
		internal FRH(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void xs(string reference)
		{
			FRP line = new FRP(reference);
			line.f(a);
			line.S(p);
			f().Add(line);
		}
	}
}
