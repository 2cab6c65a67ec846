using System.Security;
using System.Xml;

namespace rgo150k
{
	/// <summary>
	/// Base of the contact group operations (XJ*): each sends one request of the contact groups
	/// feed (GData 3.0, Atom entries) through a feed client XIM and gives one row per entry: Id,
	/// Title, Content, Updated, SystemGroup, ETag, selflink and editlink; a listed page's last row
	/// also has nextindex, the start index of the next page.
	/// </summary>
	internal abstract class ContactGroupOperation : qA
	{
		private const string Atom = "http://www.w3.org/2005/Atom";

		public abstract string M();

		public abstract void N(ru item);

		/// <summary>
		/// The contact groups feed of the user the connection's Email names, or of the signed-in user.
		/// </summary>
		protected internal static string FeedUrl(ru item)
		{
			return XGO.BaseUrl + "/m8/feeds/groups/" + (lM.ml(item.EU("email")) ? "default" : lM.mC(item.EU("email"))) + "/full";
		}

		/// <summary>
		/// The entry URL the input names; a bare group id is taken as one of the feed.
		/// </summary>
		protected internal static string EntryUrl(ru item, string name)
		{
			string link = item.EU(name);
			if (lM.ml(link))
			{
				throw XAD.I("ContactGroupsException", "You must specify the Id of the contact group.");
			}
			return link.StartsWith("http") ? link : FeedUrl(item) + "/" + lM.mC(link);
		}

		/// <summary>
		/// Sends the request (mode 1 GET, 2 POST, 5 PUT, 6 DELETE) and gives the reply; a refused
		/// request is an error with the reply's text.
		/// </summary>
		protected internal static XmlDocument Send(ru item, string url, int mode, string body)
		{
			string token = item.EU("authtoken");
			if (lM.ml(token))
			{
				throw XEC.d("Google Contacts Exception", "You must supply the OAuthAccessToken.");
			}
			Feed feed = new Feed();
			feed.H("Bearer " + token);
			feed.Nj(lM.L(item.EU("Timeout"), 60));
			feed.T.Q("application/atom+xml");
			feed.J("GData-Version: 3.0\r\nIf-Match: *\r\n");
			feed.p(url, 4, mode, body);
			vXI reply = new vXI();
			feed.m(reply);
			XmlDocument document = new XmlDocument();
			if (reply.n() > 0)
			{
				document.LoadXml(reply.J());
			}
			return document;
		}

		/// <summary>
		/// An Atom entry of a group with the title and content the inputs give.
		/// </summary>
		protected internal static string Entry(ru item)
		{
			string entry = "<entry xmlns='" + Atom + "'><category scheme='http://schemas.google.com/g/2005#kind' term='http://schemas.google.com/contact/2008#group'/>";
			if (item.EU("Title") != null)
			{
				entry += "<title>" + SecurityElement.Escape(item.EU("Title")) + "</title>";
			}
			if (item.EU("Content") != null)
			{
				entry += "<content>" + SecurityElement.Escape(item.EU("Content")) + "</content>";
			}
			return entry + "</entry>";
		}

		/// <summary>
		/// One row per entry of the reply, a feed or a single entry.
		/// </summary>
		protected internal static void Emit(XmlDocument reply, ru item)
		{
			XmlNamespaceManager ns = new XmlNamespaceManager(reply.NameTable);
			ns.AddNamespace("a", Atom);
			ns.AddNamespace("gd", "http://schemas.google.com/g/2005");
			ns.AddNamespace("gContact", "http://schemas.google.com/contact/2008");
			XmlNodeList entries = reply.DocumentElement == null ? null : reply.SelectNodes(reply.DocumentElement.LocalName == "feed" ? "/a:feed/a:entry" : "/a:entry", ns);
			for (int i = 0; entries != null && i < entries.Count; i++)
			{
				XmlNode entry = entries[i];
				Put(item, "Id", entry.SelectSingleNode("a:id", ns));
				Put(item, "Title", entry.SelectSingleNode("a:title", ns));
				Put(item, "Content", entry.SelectSingleNode("a:content", ns));
				Put(item, "Updated", entry.SelectSingleNode("a:updated", ns));
				Put(item, "SystemGroup", entry.SelectSingleNode("gContact:systemGroup/@id", ns));
				Put(item, "ETag", entry.SelectSingleNode("@gd:etag", ns));
				Put(item, "selflink", entry.SelectSingleNode("a:link[@rel='self']/@href", ns));
				Put(item, "editlink", entry.SelectSingleNode("a:link[@rel='edit']/@href", ns));
				XmlNode next = reply.SelectSingleNode("/a:feed/a:link[@rel='next']/@href", ns);
				if (i == entries.Count - 1 && next != null)
				{
					int start = next.Value.IndexOf("start-index=");
					item.Ej("nextindex", lM.mN(start < 0 ? 0 : lM.mG(next.Value.Substring(start + 12).Split('&')[0])));
				}
				item.kX();
			}
		}

		private static void Put(ru item, string name, XmlNode node)
		{
			if (node != null)
			{
				item.Ej(name, node.InnerText);
			}
		}

		/// <summary>
		/// The feed client: a failed request is raised with the text the service replied.
		/// </summary>
		private sealed class Feed : XIM
		{
			public Feed() : base(null, null)
			{
			}

			protected internal override void lc(Xln error, bool notify)
			{
				if (error == null)
				{
					return;
				}
				vXI reply = new vXI();
				m(reply);
				throw new Xln(605, reply.n() > 0 ? reply.J() : error.Message);
			}
		}
	}
}
