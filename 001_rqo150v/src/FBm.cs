using System;

namespace rqo150v
{
	internal sealed class FBm:FBu
	{
		internal override System.String KG()
		{
			return "CreditCardCharge";
		}
		public FBm(System.Object parent, System.Object owner) :base(owner)
		{
		}
	}
}
