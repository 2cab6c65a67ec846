using System.Text;

namespace rqo150v
{
	/// <summary>
	/// Builds request text.
	/// </summary>
	internal sealed class yqn
	{
		private StringBuilder text = new StringBuilder();

		public void yL(string value)
		{
			text.Append(value);
		}

		public string J()
		{
			return text.ToString();
		}
	}
}
