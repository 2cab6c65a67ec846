using System;
using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// The language service an operation reaches through ScriptItem.GetContext("language.service"): named maps
	/// such as "_where" (the statement's WHERE equalities) and "_connection" (connection properties).
	/// </summary>
	internal class LanguageService
	{
		private Dictionary<string, AttributeMap> maps = new Dictionary<string, AttributeMap>(StringComparer.OrdinalIgnoreCase);

		public AttributeMap GetMap(string name)
		{
			AttributeMap map;
			if (!maps.TryGetValue(name, out map))
			{
				map = new AttributeMap();
				maps[name] = map;
			}
			return map;
		}
	}
}
