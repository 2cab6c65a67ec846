using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A map.
	/// </summary>
	internal class UntypedMap : Hashtable
	{
		public void Put(object key, object value)
		{
			this[key] = value;
		}

		public object Get(object key)
		{
			return this[key];
		}
	}
}
