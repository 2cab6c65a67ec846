using System;

namespace rqo150v
{
	/// <summary>
	/// The language service of a run: its shared items by name.
	/// </summary>
	internal class ScriptLanguageService
	{
		private SharedItems items;

		public ScriptLanguageService(SharedItems items)
		{
			this.items = items;
		}

		public AttributeItem GetItem(string name)
		{
			return items.GetItem(name);
		}
	}
}
