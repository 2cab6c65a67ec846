namespace rqo150v
{
	/// <summary>
	/// A repeated aggregate of an entity (ship-to addresses, additional notes), each entry held as the
	/// inner XML of one element. Empty entries are left out of requests, which drops them.
	/// </summary>
	internal sealed class QBAggregateList : QBLineList
	{
		private string modElement;

		public QBAggregateList(object owner, string addElement, string modElement, string retElement, string echoElement, int addMode, int modMode, int queryMode) : base(owner, addElement, "", retElement, echoElement, addMode, modMode, queryMode)
		{
			this.modElement = modElement;
		}

		public override void AddLine(string reference)
		{
			Entries().Add(reference ?? "");
		}

		internal override bool HasValue()
		{
			foreach (string entry in Entries())
			{
				if (entry.Length > 0)
				{
					return true;
				}
			}
			return false;
		}

		internal override string RequestXml(int kind)
		{
			if (Mode(kind) == 2)
			{
				return "";
			}
			string wrapper = kind == 1 ? modElement : lineElement;
			string xml = "";
			foreach (string entry in Entries())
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
		internal string Setting(ConfigSetting option)
		{
			if (option.Name().EndsWith("Count"))
			{
				if (option.IsRead())
				{
					return Entries().Count.ToString();
				}
				int count = option.IntValue();
				while (Entries().Count < count)
				{
					Entries().Add("");
				}
				if (Entries().Count > count)
				{
					Entries().RemoveRange(count, Entries().Count - count);
				}
				return "";
			}
			int index = option.Index();
			if (option.IsRead())
			{
				return index >= 0 && index < Entries().Count ? (string) Entries()[index] : "";
			}
			while (Entries().Count <= index)
			{
				Entries().Add("");
			}
			Entries()[index] = option.Value();
			return "";
		}
	}
}
