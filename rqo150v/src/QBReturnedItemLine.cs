namespace rqo150v
{
	/// <summary>
	/// An item line of a QBReturnedItemLineList collection, made from the XML of a returned line.
	/// </summary>
	internal sealed class QBReturnedItemLine : QBGroupedItemLine
	{
		public QBReturnedItemLine(string xml) : base(xml)
		{
		}
	}
}
