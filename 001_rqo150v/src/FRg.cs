namespace rqo150v
{
	/// <summary>
	/// One line of a line collection: an aggregate whose element names come from its collection, with
	/// its line ID (bsk). xw() creates the fields.
	/// </summary>
	internal class FRg : FRC
	{
		protected internal FSH bsk;
		protected internal FRl m;
		protected internal string retElement = "";

		public FRg() : base(null, "", "", 1, 1, 2)
		{
			xw();
		}

		/// <summary>
		/// Names the line and sets its modes.
		/// </summary>
		public void g(string lineName, int addMode, int modMode, int queryMode)
		{
			this.name = lineName;
			this.element = lineName;
			this.addMode = addMode;
			this.modMode = modMode;
			this.queryMode = queryMode;
		}

		public void f(string lineElement)
		{
			this.element = lineElement;
		}

		public void S(string retName)
		{
			this.retElement = retName;
		}

		public virtual string xI()
		{
			return retElement;
		}

		protected internal virtual void xw()
		{
		}
	}
}
