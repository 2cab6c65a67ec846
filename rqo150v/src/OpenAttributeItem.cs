using System;

namespace rqo150v
{
	/// <summary>
	/// An item that shows its live attribute list.
	/// </summary>
	internal class OpenAttributeItem : AttributeItem
	{
		public AttributeList GetAttributes()
		{
			return attributes;
		}
	}
}
