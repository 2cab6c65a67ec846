namespace rqo150v
{
	/// <summary>
	/// The lines of a sales order.
	/// </summary>
	internal sealed class FHo : FBl
	{
		internal FHo(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void xs(string reference)
		{
			FXk line = new FXk(reference);
			line.f(a);
			((FRg) line).S(p);
			line.Q(x);
			line.g(I);
			f().Add(line);
		}
	}
}
