namespace rqo150v
{
	/// <summary>
	/// An item line of an FBC collection, made from the XML of a returned line.
	/// </summary>
	internal sealed class FBR : FRR
	{
		public FBR(string xml) : base(xml)
		{
		}
	}
}
