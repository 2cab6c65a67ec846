namespace rqo150v
{
	/// <summary>
	/// A record a search returned: its ListID or TxnID, its name and its Ret element as XML.
	/// </summary>
	internal sealed class SearchRecord
	{
		internal string id;
		internal string name;
		internal string xml;

		public SearchRecord(string id, string name, string xml)
		{
			this.id = id;
			this.name = name;
			this.xml = xml;
		}
	}
}
