using System;
using System.Collections;

namespace rqo150v
{
	internal sealed class QBReturnedItemLineList: QBItemLineList
	{
		internal QBReturnedItemLineList(System.Object parent, string propertyName, string propertyPrefix, string xmlName, string xmlPrefix, int addMode, int modMode, int queryMode):base(parent, propertyName, propertyPrefix, xmlName, xmlPrefix, addMode, modMode, queryMode)
		{
		}
		/// <summary>
		/// Creates the list on first use. Every entry added here is a QBReturnedItemLine built from
		/// the reference.
		/// </summary>
		public override void AddLine(System.String reference)
		{
		    // ==================================
			// BOF: QBVector xs Method Code Gen
			// ==================================
			if (entries == null)
			{
				entries = new ArrayList();
			}
			entries.Add(new QBReturnedItemLine(reference));
            // ==================================
			// EOF: QBVector xs Method Code Gen
			// ==================================
		}
	}
}
