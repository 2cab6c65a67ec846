using System.Data;

namespace rgo150k
{
	/// <summary>
	/// ADO.NET values in the engine's int form.
	/// </summary>
	internal static class Xn
	{
		public static int A(CommandType type)
		{
			return (int)type;
		}

		public static int n(CommandBehavior behavior)
		{
			return (int)behavior;
		}

		public static int v(DbType type)
		{
			return (int)type;
		}
	}
}
