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
			((FRR)i.Y()).f(a);
			((FRg) ((FRR) i.Y())).S(p);
			((FRR) i.Y()).Q(x);
			((FRR) i.Y()).g(I);
			// ==================================
			// EOF: QBVector xs Method Code Gen
			// ==================================
		}

		/// <summary>
		/// A returned group line becomes a QBLineGroup.
		/// </summary>
		internal override void Load(FHg document)
		{
			f().Clear();
			foreach (yut child in document.m())
			{
				if (child.Q() == p)
				{
					xs(child.S());
				}
				else if (I.Length > 0 && child.Q() == I)
				{
					f().Add(new QBLineGroup(this, child.S()));
				}
			}
		}
	}
}
