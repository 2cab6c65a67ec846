namespace rqo150v
{
	/// <summary>
	/// A collection of lines (i): a is the line element, x the group-line element, p and I their
	/// elements in a response. xs(xml) adds one line made from the XML of a returned line; xs("") adds
	/// an empty one. The lines are written in order, each in the request's mode and under the
	/// collection's line element.
	/// </summary>
	internal abstract class FRi : FRl
	{
		protected internal string a;
		protected internal string x;
		protected internal string p;
		protected internal string I;
		protected internal yFR i;

		public FRi(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, lineName, addMode, modMode, queryMode)
		{
			this.a = lineName;
			this.x = groupName;
			this.p = lineRetName;
			this.I = groupRetName;
		}

		public abstract void xs(string reference);

		public yFR f()
		{
			if (i == null)
			{
				i = new yFR();
			}
			return i;
		}

		internal override bool xT()
		{
			return f().Count > 0;
		}

		internal override string Z(int L)
		{
			int mode = Mode(L);
			if (mode == 2)
			{
				return "";
			}
			if (mode == 0 && !xT())
			{
				throw new FHE(201, "Required field " + name + " not specified.");
			}
			RD builder = new RD();
			foreach (object line in f())
			{
				if (line is FRg && a.Length > 0)
				{
					((FRg) line).f(a);
				}
				if (line is FRl)
				{
					builder.du(((FRl) line).Z(L));
				}
			}
			return builder.ToString();
		}

		internal override string xy()
		{
			return Z(0);
		}

		internal override string Text()
		{
			return f().Count.ToString();
		}

		/// <summary>
		/// Replaces the lines with those under the current element of the document.
		/// </summary>
		internal virtual void Load(FHg document)
		{
			f().Clear();
			foreach (yut child in document.m())
			{
				if (child.Q() == p || (I.Length > 0 && child.Q() == I))
				{
					xs(child.S());
				}
			}
		}

		internal override void KG(string xml)
		{
			xs(xml);
		}
	}
}
