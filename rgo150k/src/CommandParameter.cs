namespace rgo150k
{
	/// <summary>
	/// A command parameter as the engine sees it: name without prefix, value (null for DBNull),
	/// Direction (a ParameterDirectionCode) and DbType (an AdoNetCodes.FromDbType value).
	/// </summary>
	internal class CommandParameter
	{
		internal string Name;
		internal object Value;
		public int Direction;
		public int DbType;

		public CommandParameter(string name, object value)
		{
			Name = name;
			Value = value;
		}
	}
}
