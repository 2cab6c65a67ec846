using System;

namespace rqo150v
{
	/// <summary>
	/// A credit card credit. All of its fields and slots come from QBCreditCardTransaction.
	/// </summary>
	internal sealed class QBCreditCardCredit:QBCreditCardTransaction
	{
		internal override System.String EntityName()
		{
			return "CreditCardCredit";
		}
		public QBCreditCardCredit(System.Object parent, System.Object owner) :base(owner)
		{
		}
	}
}
