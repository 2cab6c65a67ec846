namespace rqo150v
{
	/// <summary>
	/// The modes of a builder (Fyi.dM()).
	/// </summary>
	internal static class Hd
	{
		public const int ail = 0;
		public const int aik = 1;
	}
}
