namespace rqo150v
{
	/// <summary>
	/// The modes of a builder (QBBuilderBase.Mode()).
	/// </summary>
	internal static class BuilderMode
	{
		public const int Add = 0;
		public const int Update = 1;
	}
}
