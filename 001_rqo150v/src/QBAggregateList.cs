namespace rqo150v
{
	/// <summary>
	/// A repeated aggregate of an entity (ship-to addresses, additional notes), each entry held as the
	/// inner XML of one element. Empty entries are left out of requests, which drops them.
	/// </summary>
	internal sealed class QBAggregateList : FRi
	{
		private string modElement;

		public QBAggregateList(object owner, string addElement, string modElement, string retElement, string echoElement, int addMode, int modMode, int queryMode) : base(owner, addElement, "", retElement, echoElement, addMode, modMode, queryMode)
		{
			this.modElement = modElement;
		}

		public override void xs(string reference)
		{
			f().Add(reference ?? "");
		}

		internal override bool xT()
		{
			foreach (string entry in f())
			{
				if (entry.Length > 0)
				{
					return true;
				}
			}
			return false;
		}

		internal override string Z(int L)
		{
			if (Mode(L) == 2)
			{
				return "";
			}
			string wrapper = L == 1 ? modElement : a;
			string xml = "";
			foreach (string entry in f())
			{
				if (entry.Length > 0)
				{
					xml += "<" + wrapper + ">" + entry + "</" + wrapper + ">";
				}
			}
			return xml;
		}

		/// <summary>
		/// Reads or writes "XxxCount" and "XxxAggregate[i]".
		/// </summary>
		internal string Setting(yDH option)
		{
			if (option.O().EndsWith("Count"))
			{
				if (option.W())
				{
					return f().Count.ToString();
				}
				int count = option.R();
				while (f().Count < count)
				{
					f().Add("");
				}
				if (f().Count > count)
				{
					f().RemoveRange(count, f().Count - count);
				}
				return "";
			}
			int index = option.Q();
			if (option.W())
			{
				return index >= 0 && index < f().Count ? (string) f()[index] : "";
			}
			while (f().Count <= index)
			{
				f().Add("");
			}
			f()[index] = option.l();
			return "";
		}
	}
}
