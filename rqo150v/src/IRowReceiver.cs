using System;

namespace rqo150v
{
	/// <summary>
	/// Receives the rows of an operation run for another.
	/// </summary>
	internal interface IRowReceiver
	{
		void ReceiveRow(AttributeItem row);
	}
}
