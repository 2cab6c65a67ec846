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
			OpenAttributeItem t = (OpenAttributeItem)items.Get(name);
			if (t == null)
			{
				t = new OpenAttributeItem();
				items.Put(name, t);
			}
			return t;
		}

		public AttributeList GetAttributes(string name)
		{
			return GetItem(name).GetAttributes();
		}
	}
}
