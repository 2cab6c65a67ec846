using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A money field, kept with two decimals.
	/// </summary>
	internal sealed class FXv : FRl
	{
		public FXv() : base(null, "", "", 1, 1, 2)
		{
		}

		public FXv(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public FXv(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.defaultValue = initial;
			this.value = initial;
		}

		public string l()
		{
			return value;
		}

		public void h(string text)
		{
			Text(text);
		}

		public void V(string text)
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
			decimal amount;
			if (text.Length == 0)
			{
				xq("");
			}
			else if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
			{
				xq(amount.ToString("0.00", CultureInfo.InvariantCulture));
			}
			else
			{
				throw new FHE(104, "Invalid amount for " + name + ": " + text);
			}
		}
	}
}
