namespace rqo150v
{
	/// <summary>
	/// The base of the components: a lock object and small text helpers.
	/// </summary>
	internal class ComponentBase
	{
		protected internal object lockObject = new object();

		/// <summary>
		/// A whole number given as text; 0 when there is none.
		/// </summary>
		protected internal int ToNumber(string text)
		{
			int number;
			return int.TryParse((text ?? "").Trim(), out number) ? number : 0;
		}

		/// <summary>
		/// The length of a text, 0 for none.
		/// </summary>
		protected internal int TextLength(string text)
		{
			return text == null ? 0 : text.Length;
		}
	}
}
