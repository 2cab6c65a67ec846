using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// The named items a run shares (_query, _connection).
	/// </summary>
	internal class SharedItems
	{
		private Hashtable items = new Hashtable();

		internal OpenAttributeItem GetItem(string name)
		{
			OpenAttributeItem item = (OpenAttributeItem)items[name];
			if (item == null)
			{
				item = new OpenAttributeItem();
				items[name] = item;
			}
			return item;
		}

		public AttributeList GetAttributes(string name)
		{
			return GetItem(name).GetAttributes();
		}
	}
}
