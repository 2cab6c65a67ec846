using System;

namespace rqo150v
{
	/// <summary>
	/// The named items a run shares (_query, _connection).
	/// </summary>
	internal class SharedItems
	{
		private UntypedMap items = new UntypedMap();

		internal OpenAttributeItem GetItem(string name)
		{
			OpenAttributeItem item = (OpenAttributeItem)items.Get(name);
			if (item == null)
			{
				item = new OpenAttributeItem();
				items.Put(name, item);
			}
			return item;
		}

		public AttributeList GetAttributes(string name)
		{
			return GetItem(name).GetAttributes();
		}
	}
}
