using System;

namespace rqo150v
{
	/// <summary>
	/// A credit card charge. All of its fields and slots come from QBCreditCardTransaction.
	/// </summary>
	internal sealed class QBCreditCardCharge:QBCreditCardTransaction
	{
		internal override System.String EntityName()
		{
			return "CreditCardCharge";
		}
		public QBCreditCardCharge(System.Object parent, System.Object owner) :base(owner)
		{
		}
	}
}
