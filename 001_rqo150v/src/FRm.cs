namespace rqo150v
{
	/// <summary>
	/// The base of the components: a lock object and small text helpers.
	/// </summary>
	internal class FRm
	{
		protected internal object v = new object();

		/// <summary>
		/// A whole number given as text; 0 when there is none.
		/// </summary>
		protected internal int k(string text)
		{
			int number;
			return int.TryParse((text ?? "").Trim(), out number) ? number : 0;
		}

		/// <summary>
		/// The length of a text, 0 for none.
		/// </summary>
		protected internal int g(string text)
		{
			return text == null ? 0 : text.Length;
		}
	}
}
