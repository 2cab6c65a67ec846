using System;
using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// The language service an operation reaches through ru.Ec("language.service"): named maps
	/// such as "_where" (the statement's WHERE equalities) and "_connection" (connection properties).
	/// </summary>
	internal class Hk
	{
		private Dictionary<string, SM> maps = new Dictionary<string, SM>(StringComparer.OrdinalIgnoreCase);

		public SM Ek(string name)
		{
			SM map;
			if (!maps.TryGetValue(name, out map))
			{
				map = new SM();
				maps[name] = map;
			}
			return map;
		}
	}
}
