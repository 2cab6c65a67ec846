using System;

namespace rqo150v
{
	internal sealed class FBC: FBl
	{
		internal FBC(System.Object parent, string propertyName, string propertyPrefix, string xmlName, string xmlPrefix, int addMode, int modMode, int queryMode):base(parent, propertyName, propertyPrefix, xmlName, xmlPrefix, addMode, modMode, queryMode)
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
			i.Add(new FBR(reference));
            // ==================================
			// EOF: QBVector xs Method Code Gen
			// ==================================
		}
	}
}
