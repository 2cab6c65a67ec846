// Stand-in for the accounting package's open-mode enumeration (desktop).
using System;

namespace rqo150v
{
	public enum FoF
	{
		SingleUser = 0,
		MultiUser = 1,
		DoNotCare = 2
	}
}
