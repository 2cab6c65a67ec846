using System.Collections;

namespace rgo150k
{
	/// <summary>
	/// Key enumerator of Yq: kG() moves to the next key, kU() returns it.
	/// </summary>
	internal class YO
	{
		private IEnumerator keys;

		protected internal YO(IEnumerator keys)
		{
			this.keys = keys;
		}

		public bool kG()
		{
			return keys.MoveNext();
		}

		public object kU()
		{
			return keys.Current;
		}
	}
}
