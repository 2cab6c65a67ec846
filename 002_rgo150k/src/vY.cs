using System;
using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// The context of one execution: command (abx), connection (aby), command type (abz, a yXv),
	/// behaviour (q, CommandBehavior flags) and the parameters.
	/// </summary>
	internal class vY
	{
		public XH abx;
		public Xu aby;
		public int abz = (int)yXv.uA;
		public int q;
		internal List<XE> Parameters = new List<XE>();

		public void N(List<XE> parameters)
		{
			Parameters = parameters;
		}

		/// <summary>
		/// Whether the statement asks for the provider's own metadata (a sys_ table).
		/// </summary>
		public static bool p(Ak statement)
		{
			return statement.Kind == "SELECT" && statement.Name.StartsWith("sys_", StringComparison.OrdinalIgnoreCase);
		}
	}
}
