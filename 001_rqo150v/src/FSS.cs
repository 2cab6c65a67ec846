using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A date field, kept as yyyy-MM-dd (or yyyy-MM-ddTHH:mm:ss when a time is given).
	/// </summary>
	internal sealed class FSS : FRl
	{
		public FSS() : base(null, "", "", 1, 1, 2)
		{
		}

		public FSS(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.defaultValue = initial;
			this.value = initial;
		}

		public string Y()
		{
			return value;
		}

		public void S(string text)
		{
			Text(text);
		}

		internal override void KG(string xml)
		{
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			text = (text ?? "").Trim();
			if (text.Length == 0)
			{
				xq("");
				return;
			}
			DateTime date;
			if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				throw new FHE(104, "Invalid date for " + name + ": " + text);
			}
			bool hasTime = text.IndexOf(':') >= 0;
			xq(date.ToString(hasTime ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture));
		}
	}
}
