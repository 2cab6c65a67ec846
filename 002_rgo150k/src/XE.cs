namespace rgo150k
{
	/// <summary>
	/// A command parameter as the engine sees it: name without prefix, value (null for DBNull),
	/// direction zb (a DC) and type M (an Xn.v value).
	/// </summary>
	internal class XE
	{
		internal string Name;
		internal object Value;
		public int zb;
		public int M;

		public XE(string name, object value)
		{
			Name = name;
			Value = value;
		}
	}
}
