namespace rqo150v
{
	/// <summary>
	/// Received bytes as text.
	/// </summary>
	internal class yAj
	{
		private string a = "";

		public void D(byte[] data)
		{
			a = yDX.Ap(data);
		}

		public string S()
		{
			return a;
		}

		public int c(string text)
		{
			return a.IndexOf(text, System.StringComparison.Ordinal);
		}

		public int e()
		{
			return a.Length;
		}
	}
}
