using System;

namespace rqo150v
{
	internal class FBl: FRi
	{
		internal FBl(System.Object parent, string propertyName, string propertyPrefix, string xmlName, string xmlPrefix, int addMode, int modMode, int queryMode):base(parent, propertyName, propertyPrefix, xmlName, xmlPrefix, addMode, modMode, queryMode)
		{
		}
		public override void xs(System.String reference)
		{
		    // ==================================
			// BOF: QBVector xs Method Code Gen
			// ==================================
			if (i == null)
			{
				i = new yFR();
			}
			i.Add(new FRR(reference));
			((FRg) ((FRR) i.Y())).f(a);
			((FRg) ((FRR) i.Y())).S(p);
			((FRR) i.Y()).Q(x);
			((FRR) i.Y()).g(I);
			// ==================================
			// EOF: QBVector xs Method Code Gen
			// ==================================
		}
	}
}
