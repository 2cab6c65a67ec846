using System.Text;

namespace rgo150k
{
	/// <summary>
	/// Wraps a StringBuilder. Length is a method here, not a property.
	/// </summary>
	internal class TextBuilder
	{
		private StringBuilder text = new StringBuilder();

		public void Append(string value)
		{
			text.Append(value);
		}

		public int Length()
		{
			return text.Length;
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}
}
