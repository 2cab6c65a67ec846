using System;

namespace rqo150v
{
	internal sealed class FBE:FBu
	{
		internal override System.String KG()
		{
			return "CreditCardCredit";
		}
		public FBE(System.Object parent, System.Object owner) :base(owner)
		{
		}
	}
}
