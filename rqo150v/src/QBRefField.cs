using System.Net;

namespace rqo150v
{
	/// <summary>
	/// A reference to a list entry (an XxxRef element) by ListID, FullName or both. A request names it
	/// by ListID when one is set, otherwise by FullName.
	/// </summary>
	internal sealed class QBRefField : QBField
	{
		private string listId = "";
		private string fullName = "";

		public QBRefField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public QBRefField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.fullName = initial;
		}

		public string ListId()
		{
			return listId;
		}

		public string FullName()
		{
			return fullName;
		}

		public void SetListId(string id)
		{
			listId = id ?? "";
			isSet = listId.Length > 0 || fullName.Length > 0;
		}

		public void SetFullName(string text)
		{
			Text(text);
		}

		internal override bool HasValue()
		{
			return listId.Length > 0 || fullName.Length > 0;
		}

		internal override string ValueXml()
		{
			// ListID wins when both parts are set, so FullName is not sent. The text is
			// HTML-encoded, so "A&B" becomes "A&amp;B".
			return listId.Length > 0 ? "<ListID>" + WebUtility.HtmlEncode(listId) + "</ListID>" : "<FullName>" + WebUtility.HtmlEncode(fullName) + "</FullName>";
		}

		internal override void LoadXml(string xml)
		{
			XmlPathDocument document = new XmlPathDocument();
			// Wrapping the fragment lets ListID and FullName be found by path. A missing child
			// loads as "", and null xml loads as empty.
			document.Load("<" + element + ">" + (xml ?? "") + "</" + element + ">");
			listId = document.HasElement("/" + element + "/ListID") ? Inner(document, "ListID") : "";
			fullName = document.HasElement("/" + element + "/FullName") ? Inner(document, "FullName") : "";
			isSet = HasValue();
		}

		private string Inner(XmlPathDocument document, string child)
		{
			document.MoveTo("/" + element + "/" + child);
			return document.CurrentText();
		}

		internal override string Text()
		{
			return listId.Length > 0 ? listId : fullName;
		}

		internal override void Text(string text)
		{
			// Only the name changes. A ListID that is already set still takes precedence in Text()
			// and in the request.
			fullName = text ?? "";
			isSet = HasValue();
		}
	}
}
