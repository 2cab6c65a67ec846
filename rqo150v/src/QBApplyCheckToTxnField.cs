using System;

namespace rqo150v
{
	/// <summary>
	/// Aggregate with two subfields, TxnID then Amount, written in that order; it needs QBXML 7.0
	/// and is conditional.
	/// </summary>
	internal sealed class QBApplyCheckToTxnField:QBAggregateField
	{
		internal QBMoneyField amount;
		internal QBTextField txnId;
		public QBApplyCheckToTxnField(System.Object parent, string propertyName, string xmlName, int addMode, int modMode, int queryMode) :base(parent, propertyName, xmlName, addMode, modMode, queryMode)
		{
			//Txnno, Amount
			txnId = new QBTextField(this, "", "TxnID", "TxnID", 0, 0, 2);
			amount = new QBMoneyField(this, "", "Amount", "Amount", 1, 1, 2);
			// Sized for exactly two subfields; adding a third subfield means enlarging this array.
			subFields = new QBField[2];
			subFields[subFieldCount++] = txnId;
			subFields[subFieldCount++] = amount;
            this.SetMinimumVersion("7.0");
            this.MarkConditional();
		}
		public override System.String AddStartTag()
		{
			return "<ApplyCheckToTxnAdd>";
		}
		public override System.String AddEndTag()
		{
			return "</ApplyCheckToTxnAdd>";
		}
		public override System.String ModStartTag()
		{
			return "<ApplyCheckToTxnMod>";
		}
		public override System.String ModEndTag()
		{
			return "</ApplyCheckToTxnMod>";
		}
	}
}
