namespace rqo150v
{
	/// <summary>
	/// The state of one connection of FPH: v is 4 (awaiting the request line), 2 (headers), 3
	/// (body) or 0 (refused); the header values and the body read so far. It equals its
	/// connection id, so the list of states is searched by id.
	/// </summary>
	internal class FPC
	{
		internal string a;
		internal int v;
		internal string i = "";
		internal int cgi;
		internal string F = "";
		internal string u = "";
		internal string j = "";
		internal int cgj = -1;
		internal string e = "";
		internal string H = "";
		internal int f;
		internal string T = "";
		internal string B = "";
		internal bool cgk;
		internal bool cgl;
		internal string L = "";
		internal int cgm;
		internal int E = -1;

		public FPC(string id, int state)
		{
			a = id;
			v = state;
		}

		public override bool Equals(object other)
		{
			return other is FPC ? ((FPC)other).a == a : a.Equals(other);
		}

		public override int GetHashCode()
		{
			return a.GetHashCode();
		}
	}
}
