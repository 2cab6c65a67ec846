namespace rqo150v
{
	/// <summary>
	/// The transactions a payment is applied to (FRo lines).
	/// </summary>
	internal sealed class FPq : FRi
	{
		internal FPq(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void xs(string reference)
		{
			FRo line = new FRo(reference);
			line.f(a);
			line.S(p);
			f().Add(line);
		}

		/// <summary>
		/// Loads the lines from the returned record the document holds.
		/// </summary>
		public void D(FHg document)
		{
			if (document.Ng("/[1]"))
			{
				document.Nk("/[1]");
				Load(document);
			}
		}
	}
}
