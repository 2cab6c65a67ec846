using System.Collections;

namespace rgo150k
{
	/// <summary>
	/// Key enumerator of NameValueTable: MoveNext() moves to the next key, CurrentKey() returns it.
	/// </summary>
	internal class KeyEnumerator
	{
		private IEnumerator keys;

		protected internal KeyEnumerator(IEnumerator keys)
		{
			this.keys = keys;
		}

		public bool MoveNext()
		{
			return keys.MoveNext();
		}

		public object CurrentKey()
		{
			return keys.Current;
		}
	}
}
