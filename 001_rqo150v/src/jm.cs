using System;

namespace rqo150v
{
	/// <summary>
	/// A typed list.
	/// </summary>
	internal class jm<T> : System.Collections.Generic.List<T>
	{
	}
}
