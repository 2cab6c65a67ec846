using System;
using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// The context of one execution: command (abx), connection (aby), command type (abz, a CommandTypeCode),
	/// behaviour (q, CommandBehavior flags) and the parameters.
	/// </summary>
	internal class CommandContext
	{
		public CommandSettings Command;
		public ConnectionSettings Connection;
		public int CommandType = (int)CommandTypeCode.uA;
		public int Behavior;
		internal List<CommandParameter> Parameters = new List<CommandParameter>();

		public void SetParameters(List<CommandParameter> parameters)
		{
			Parameters = parameters;
		}

		/// <summary>
		/// Whether the statement asks for the provider's own metadata (a sys_ table).
		/// </summary>
		public static bool IsMetadataQuery(SqlStatement statement)
		{
			return statement.Kind == "SELECT" && statement.Name.StartsWith("sys_", StringComparison.OrdinalIgnoreCase);
		}
	}
}
