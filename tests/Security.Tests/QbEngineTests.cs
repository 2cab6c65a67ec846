using System.Collections.Generic;
using rqo150v;

namespace Security.Tests
{
	public class QbEngineTests
	{
		internal sealed class Rows : Fj
		{
			public List<tu> All = new List<tu>();

			public void s(tu a)
			{
				All.Add(a);
			}
		}
	}
}
