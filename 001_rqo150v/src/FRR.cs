namespace rqo150v
{
	/// <summary>
	/// An item line of a sales collection, which also knows the element names of its item-group lines.
	/// s keeps the response XML it was made from.
	/// </summary>
	internal class FRR : FRj
	{
		protected internal string groupElement = "";
		protected internal string groupRetElement = "";
		protected internal string s = "";

		public FRR()
		{
		}

		public FRR(string xml)
		{
			KG(xml);
			s = xml;
		}

		public void Q(string groupName)
		{
			groupElement = groupName;
		}

		public void g(string groupRetName)
		{
			groupRetElement = groupRetName;
		}
	}
}
