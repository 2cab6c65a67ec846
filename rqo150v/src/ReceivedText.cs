namespace rqo150v
{
	/// <summary>
	/// Received bytes as text.
	/// </summary>
	internal class ReceivedText
	{
		private string text = "";

		public void Load(byte[] data)
		{
			// The bytes are decoded as UTF-8.
			text = TextHelper.FromUtf8(data);
		}

		public string Text()
		{
			return text;
		}

		public int IndexOf(string text)
		{
			// Ordinal comparison keeps the culture from affecting matches.
			return this.text.IndexOf(text, System.StringComparison.Ordinal);
		}

		public int Length()
		{
			return text.Length;
		}
	}
}
