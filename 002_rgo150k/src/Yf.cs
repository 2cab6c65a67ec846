using System.Text;

namespace rgo150k
{
	internal class Yf
	{
		private StringBuilder text = new StringBuilder();

		public void kj(string value)
		{
			text.Append(value);
		}

		public int Y()
		{
			return text.Length;
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}
}
