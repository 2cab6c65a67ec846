using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A map.
	/// </summary>
	internal class jn : Hashtable
	{
		public void g(object key, object value)
		{
			this[key] = value;
		}

		public object W(object key)
		{
			return this[key];
		}
	}
}
