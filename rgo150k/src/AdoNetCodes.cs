using System.Data;

namespace rgo150k
{
	/// <summary>
	/// ADO.NET values in the engine's int form.
	/// </summary>
	internal static class AdoNetCodes
	{
		public static int FromCommandType(CommandType type)
		{
			return (int)type;
		}

		public static int FromBehavior(CommandBehavior behavior)
		{
			return (int)behavior;
		}

		public static int FromDbType(DbType type)
		{
			return (int)type;
		}
	}
}
