using System.Security;
using System.Xml;

namespace rgo150k
{
	/// <summary>
	/// Base of the contact group operations (XJ*): each sends one request of the contact groups
	/// feed (GData 3.0, Atom entries) through a feed client FeedClient and gives one row per entry: Id,
	/// Title, Content, Updated, SystemGroup, ETag, selflink and editlink; a listed page's last row
	/// also has nextindex, the start index of the next page.
	/// </summary>
	internal abstract class ContactGroupOperation : IOperation
	{
		private const string Atom = "http://www.w3.org/2005/Atom";

		public abstract string Describe();

		public abstract void Run(ScriptItem item);

		/// <summary>
		/// The contact groups feed of the user the connection's Email names, or of the signed-in user.
		/// </summary>
		protected internal static string FeedUrl(ScriptItem item)
		{
			return DriveClient.BaseUrl + "/m8/feeds/groups/" + (ValueHelpers.IsEmpty(item.GetInput("email")) ? "default" : ValueHelpers.UrlEncode(item.GetInput("email"))) + "/full";
		}

		/// <summary>
		/// The entry URL the input names; a bare group id is taken as one of the feed.
		/// </summary>
		protected internal static string EntryUrl(ScriptItem item, string name)
		{
			string link = item.GetInput(name);
			if (ValueHelpers.IsEmpty(link))
			{
				throw TableErrors.Create("ContactGroupsException", "You must specify the Id of the contact group.");
			}
			return link.StartsWith("http") ? link : FeedUrl(item) + "/" + ValueHelpers.UrlEncode(link);
		}

		/// <summary>
		/// Sends the request (mode 1 GET, 2 POST, 5 PUT, 6 DELETE) and gives the reply; a refused
		/// request is an error with the reply's text.
		/// </summary>
		protected internal static XmlDocument Send(ScriptItem item, string url, int mode, string body)
		{
			string token = item.GetInput("authtoken");
			if (ValueHelpers.IsEmpty(token))
			{
				throw DriveMessages.Error("Google Contacts Exception", "You must supply the OAuthAccessToken.");
			}
			Feed feed = new Feed();
			feed.SetAuthorization("Bearer " + token);
			feed.SetTimeout(ValueHelpers.ToIntOrDefault(item.GetInput("Timeout"), 60));
			feed.requestContentType.SetText("application/atom+xml");
			feed.SetRequestHeaders("GData-Version: 3.0\r\nIf-Match: *\r\n");
			feed.Submit(url, 4, mode, body);
			TextBuffer reply = new TextBuffer();
			feed.ReadResponseText(reply);
			XmlDocument document = new XmlDocument();
			if (reply.GetLength() > 0)
			{
				document.LoadXml(reply.GetText());
			}
			return document;
		}

		/// <summary>
		/// An Atom entry of a group with the title and content the inputs give.
		/// </summary>
		protected internal static string Entry(ScriptItem item)
		{
			string entry = "<entry xmlns='" + Atom + "'><category scheme='http://schemas.google.com/g/2005#kind' term='http://schemas.google.com/contact/2008#group'/>";
			if (item.GetInput("Title") != null)
			{
				entry += "<title>" + SecurityElement.Escape(item.GetInput("Title")) + "</title>";
			}
			if (item.GetInput("Content") != null)
			{
				entry += "<content>" + SecurityElement.Escape(item.GetInput("Content")) + "</content>";
			}
			return entry + "</entry>";
		}

		/// <summary>
		/// One row per entry of the reply, a feed or a single entry.
		/// </summary>
		protected internal static void Emit(XmlDocument reply, ScriptItem item)
		{
			XmlNamespaceManager namespaces = new XmlNamespaceManager(reply.NameTable);
			namespaces.AddNamespace("a", Atom);
			namespaces.AddNamespace("gd", "http://schemas.google.com/g/2005");
			namespaces.AddNamespace("gContact", "http://schemas.google.com/contact/2008");
			XmlNodeList entries = reply.DocumentElement == null ? null : reply.SelectNodes(reply.DocumentElement.LocalName == "feed" ? "/a:feed/a:entry" : "/a:entry", namespaces);
			for (int i = 0; entries != null && i < entries.Count; i++)
			{
				XmlNode entry = entries[i];
				Put(item, "Id", entry.SelectSingleNode("a:id", namespaces));
				Put(item, "Title", entry.SelectSingleNode("a:title", namespaces));
				Put(item, "Content", entry.SelectSingleNode("a:content", namespaces));
				Put(item, "Updated", entry.SelectSingleNode("a:updated", namespaces));
				Put(item, "SystemGroup", entry.SelectSingleNode("gContact:systemGroup/@id", namespaces));
				Put(item, "ETag", entry.SelectSingleNode("@gd:etag", namespaces));
				Put(item, "selflink", entry.SelectSingleNode("a:link[@rel='self']/@href", namespaces));
				Put(item, "editlink", entry.SelectSingleNode("a:link[@rel='edit']/@href", namespaces));
				XmlNode next = reply.SelectSingleNode("/a:feed/a:link[@rel='next']/@href", namespaces);
				if (i == entries.Count - 1 && next != null)
				{
					int start = next.Value.IndexOf("start-index=");
					item.SetOutput("nextindex", ValueHelpers.FormatInt(start < 0 ? 0 : ValueHelpers.ToInt(next.Value.Substring(start + 12).Split('&')[0])));
				}
				item.EmitRow();
			}
		}

		private static void Put(ScriptItem item, string name, XmlNode node)
		{
			if (node != null)
			{
				item.SetOutput(name, node.InnerText);
			}
		}

		/// <summary>
		/// The feed client: a failed request is raised with the text the service replied.
		/// </summary>
		private sealed class Feed : FeedClient
		{
			public Feed() : base(null, null)
			{
			}

			protected internal override void HandleResponse(ComponentException error, bool notify)
			{
				if (error == null)
				{
					return;
				}
				TextBuffer reply = new TextBuffer();
				ReadResponseText(reply);
				throw new ComponentException(605, reply.GetLength() > 0 ? reply.GetText() : error.Message);
			}
		}
	}
}
