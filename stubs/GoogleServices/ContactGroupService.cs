// Stand-in: the contact groups feed of the stand-in Google server (GData 3.0 Atom): list with
// start-index/max-results/updated-min/updated-max/orderby, get, create, update and delete.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GoogleServices
{
    public sealed class ContactGroupService
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace Gd = "http://schemas.google.com/g/2005";
        private static readonly XNamespace OpenSearch = "http://a9.com/-/spec/opensearch/1.1/";

        private readonly object sync = new object();
        private readonly string baseUrl;
        private readonly List<Group> groups = new List<Group>();
        private int counter;

        public ContactGroupService(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public bool Handle(Exchange x)
        {
            string[] parts = x.Path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length < 5 || parts.Length > 6 || parts[0] != "m8" || parts[1] != "feeds" || parts[2] != "groups" || parts[4] != "full")
            {
                return false;
            }
            string feed = baseUrl + "/m8/feeds/groups/" + Uri.EscapeDataString(parts[3]);
            lock (sync)
            {
                if (parts.Length == 5)
                {
                    if (x.Method == "GET")
                    {
                        List(x, feed);
                        return true;
                    }
                    if (x.Method != "POST")
                    {
                        return false;
                    }
                    Group created = new Group { Id = "g" + (++counter) };
                    if (Save(x, created))
                    {
                        groups.Add(created);
                        Reply(x, 201, Entry(feed, created));
                    }
                    return true;
                }
                Group found = groups.FirstOrDefault(g => g.Id == parts[5]);
                if (found == null)
                {
                    Reply(x, 404, "Group not found");
                    return true;
                }
                // The real feed needs an If-Match header with the entry's etag, or *, on PUT and
                // DELETE; this stub ignores that header.
                switch (x.Method)
                {
                    case "GET":
                        Reply(x, 200, Entry(feed, found));
                        return true;
                    case "PUT":
                        if (Save(x, found))
                        {
                            Reply(x, 200, Entry(feed, found));
                        }
                        return true;
                    case "DELETE":
                        groups.Remove(found);
                        Reply(x, 200, "");
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Takes the title and content of the entry sent (a PUT keeps what it leaves out); a group
        /// needs a title.
        /// </summary>
        private bool Save(Exchange x, Group group)
        {
            XElement entry;
            try
            {
                entry = XElement.Parse(Encoding.UTF8.GetString(x.Body));
            }
            catch (Exception error)
            {
                Reply(x, 400, "Invalid entry: " + error.Message);
                return false;
            }
            // A PUT here keeps the old title and content when the entry leaves them out, whereas a
            // GData PUT replaces the whole entry.
            string title = (string)entry.Element(Atom + "title") ?? group.Title;
            if (string.IsNullOrEmpty(title))
            {
                Reply(x, 400, "Entry must have a title.");
                return false;
            }
            group.Title = title;
            group.Content = (string)entry.Element(Atom + "content") ?? group.Content;
            group.Updated = DateTime.UtcNow;
            group.ETag = "\"" + (++counter) + "\"";
            return true;
        }

        private void List(Exchange x, string feed)
        {
            int start = 1, max = 25;
            if (x.Query("start-index") != null && (!int.TryParse(x.Query("start-index"), out start) || start < 1)
                || x.Query("max-results") != null && (!int.TryParse(x.Query("max-results"), out max) || max < 1))
            {
                Reply(x, 400, "Invalid start-index or max-results.");
                return;
            }
            IEnumerable<Group> items = groups;
            DateTime time;
            if (DateTime.TryParse(x.Query("updated-min"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
            {
                items = items.Where(g => g.Updated >= time);
            }
            if (DateTime.TryParse(x.Query("updated-max"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
            {
                items = items.Where(g => g.Updated < time);
            }
            if (x.Query("orderby") == "lastmodified")
            {
                items = items.OrderBy(g => g.Updated);
            }
            List<Group> all = items.ToList();
            XElement reply = new XElement(Atom + "feed", new XAttribute(XNamespace.Xmlns + "openSearch", OpenSearch),
                new XElement(Atom + "id", feed + "/base"),
                new XElement(OpenSearch + "totalResults", all.Count),
                new XElement(OpenSearch + "startIndex", start),
                new XElement(OpenSearch + "itemsPerPage", max),
                all.Skip(start - 1).Take(max).Select(g => Entry(feed, g)));
            if (start - 1 + max < all.Count)
            {
                reply.Add(new XElement(Atom + "link", new XAttribute("rel", "next"), new XAttribute("href", feed + "/full?start-index=" + (start + max) + "&max-results=" + max)));
            }
            Reply(x, 200, reply);
        }

        private static XElement Entry(string feed, Group group)
        {
            string link = feed + "/full/" + group.Id;
            return new XElement(Atom + "entry", new XAttribute(XNamespace.Xmlns + "gd", Gd), new XAttribute(Gd + "etag", group.ETag),
                new XElement(Atom + "id", feed + "/base/" + group.Id),
                new XElement(Atom + "updated", group.Updated.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture)),
                new XElement(Atom + "category", new XAttribute("scheme", "http://schemas.google.com/g/2005#kind"), new XAttribute("term", "http://schemas.google.com/contact/2008#group")),
                new XElement(Atom + "title", group.Title),
                group.Content == null ? null : new XElement(Atom + "content", group.Content),
                new XElement(Atom + "link", new XAttribute("rel", "self"), new XAttribute("type", "application/atom+xml"), new XAttribute("href", link)),
                new XElement(Atom + "link", new XAttribute("rel", "edit"), new XAttribute("type", "application/atom+xml"), new XAttribute("href", link)));
        }

        private static void Reply(Exchange x, int status, object reply)
        {
            x.Reply(status, Encoding.UTF8.GetBytes(reply.ToString()), reply is XElement ? "application/atom+xml; charset=UTF-8" : "text/plain; charset=UTF-8");
        }

        private sealed class Group
        {
            public string Id;
            public string Title;
            public string Content;
            public DateTime Updated;
            public string ETag;
        }
    }
}
