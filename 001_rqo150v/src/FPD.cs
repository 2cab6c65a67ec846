using System.Net;

namespace rqo150v
{
	/// <summary>
	/// A reference to a list entry (an XxxRef element) by ListID, FullName or both. A request names it
	/// by ListID when one is set, otherwise by FullName.
	/// </summary>
	internal sealed class FPD : FRl
	{
		private string listId = "";
		private string fullName = "";

		public FPD(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public FPD(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.fullName = initial;
		}

		public string D()
		{
			return listId;
		}

		public string W()
		{
			return fullName;
		}

		public void l(string id)
		{
			listId = id ?? "";
			isSet = listId.Length > 0 || fullName.Length > 0;
		}

		public void i(string text)
		{
			Text(text);
		}

		internal override bool xT()
		{
			return listId.Length > 0 || fullName.Length > 0;
		}

		internal override string xH()
		{
			return listId.Length > 0 ? "<ListID>" + WebUtility.HtmlEncode(listId) + "</ListID>" : "<FullName>" + WebUtility.HtmlEncode(fullName) + "</FullName>";
		}

		internal override void KG(string xml)
		{
			FHg document = new FHg();
			document.Ni("<" + element + ">" + (xml ?? "") + "</" + element + ">");
			listId = document.Ng("/" + element + "/ListID") ? Inner(document, "ListID") : "";
			fullName = document.Ng("/" + element + "/FullName") ? Inner(document, "FullName") : "";
			isSet = xT();
		}

		private string Inner(FHg document, string child)
		{
			document.Nk("/" + element + "/" + child);
			return document.PO();
		}

		internal override string Text()
		{
			return listId.Length > 0 ? listId : fullName;
		}

		internal override void Text(string text)
		{
			fullName = text ?? "";
			isSet = xT();
		}
	}
}
