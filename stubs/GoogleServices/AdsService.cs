// Stand-in: the ads query service and its ClientLogin sign-in, which cannot be reached from here.
// It hands out a token for a user's email and password, and answers an AWQL query with the rows a
// test gives it for the account and service that its WHERE (= and IN, joined by AND) keeps, with
// only the fields the SELECT names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace GoogleServices
{
    /// <summary>
    /// Serves POST .../accounts/ClientLogin and POST /api/adwords/cm/{version}/{service} (SOAP 1.1).
    /// </summary>
    public sealed class AdsService
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> owners = new Dictionary<string, string>();
        private readonly HashSet<string> expired = new HashSet<string>();
        private readonly Dictionary<string, List<Dictionary<string, string>>> rows = new Dictionary<string, List<Dictionary<string, string>>>();

        public void AddUser(string email, string password)
        {
            lock (sync)
            {
                passwords[email] = password;
            }
        }

        /// <summary>
        /// A new token for the user, or null when the email and password do not match.
        /// </summary>
        public string SignIn(string email, string password)
        {
            lock (sync)
            {
                string known;
                if (email == null || !passwords.TryGetValue(email, out known) || known != password)
                {
                    return null;
                }
                string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
                owners[token] = email;
                return token;
            }
        }

        /// <summary>
        /// Every token handed to the user expires.
        /// </summary>
        public void Expire(string email)
        {
            lock (sync)
            {
                foreach (KeyValuePair<string, string> owner in owners)
                {
                    if (string.Equals(owner.Value, email, StringComparison.OrdinalIgnoreCase))
                    {
                        expired.Add(owner.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row of the account's service. Its keys are element paths of a result entry, such
        /// as "name" or "criterion/id"; a SELECT field picks the keys whose last step it names.
        /// </summary>
        public void AddRow(string clientCustomerId, string service, IDictionary<string, string> row)
        {
            lock (sync)
            {
                List<Dictionary<string, string>> list;
                if (!rows.TryGetValue(clientCustomerId + "/" + service, out list))
                {
                    rows[clientCustomerId + "/" + service] = list = new List<Dictionary<string, string>>();
                }
                list.Add(new Dictionary<string, string>(row));
            }
        }

        public bool Handle(Exchange exchange)
        {
            if (exchange.Method == "POST" && exchange.Path.EndsWith("/accounts/ClientLogin"))
            {
                var form = new Dictionary<string, string>();
                foreach (string pair in Encoding.UTF8.GetString(exchange.Body).Split('&'))
                {
                    string[] parts = pair.Split(new[] { '=' }, 2);
                    form[parts[0]] = parts.Length < 2 ? "" : Uri.UnescapeDataString(parts[1].Replace('+', ' '));
                }
                string email, password;
                form.TryGetValue("Email", out email);
                form.TryGetValue("Passwd", out password);
                string token = SignIn(email, password);
                string reply = token == null ? "Error=BadAuthentication\n" : "SID=" + Guid.NewGuid().ToString("N") + "\nLSID=" + Guid.NewGuid().ToString("N") + "\nAuth=" + token + "\n";
                exchange.Reply(token == null ? 403 : 200, Encoding.UTF8.GetBytes(reply), "text/plain");
                return true;
            }
            Match service = Regex.Match(exchange.Path, "^/api/adwords/cm/[^/]+/([^/]+)$");
            if (exchange.Method != "POST" || !service.Success)
            {
                return false;
            }
            try
            {
                exchange.Reply(200, Encoding.UTF8.GetBytes(Query(exchange, service.Groups[1].Value)), "text/xml; charset=utf-8");
            }
            catch (Fault fault)
            {
                exchange.Reply(500, Encoding.UTF8.GetBytes(Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(fault.Message) + "</faultstring></soap:Fault>")), "text/xml; charset=utf-8");
            }
            return true;
        }

        private string Query(Exchange exchange, string service)
        {
            if (!(exchange.Header("Content-Type") ?? "").StartsWith("text/xml", StringComparison.OrdinalIgnoreCase))
            {
                throw new Fault("RequestError: a SOAP 1.1 request is sent as text/xml.");
            }
            XmlDocument request = new XmlDocument();
            request.LoadXml(Encoding.UTF8.GetString(exchange.Body));
            XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement header = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Header/*[local-name()='RequestHeader']", names);
            XmlElement query = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*[local-name()='query']", names);
            if (header == null || query == null)
            {
                throw new Fault("RequestError: a RequestHeader and a query are required.");
            }
            string token = Token(exchange.Header("Authorization"));
            string headerToken = Text(header, "authToken");
            if (headerToken.Length > 0 && headerToken != token)
            {
                throw new Fault("AuthenticationError: the authToken does not match the Authorization header.");
            }
            lock (sync)
            {
                if (token == null || !owners.ContainsKey(token))
                {
                    throw new Fault("AuthenticationError: the token is not valid.");
                }
                if (expired.Contains(token))
                {
                    throw new Fault("AuthenticationError: token expired.");
                }
            }
            if (Text(header, "developerToken").Length == 0 || Text(header, "clientCustomerId").Length == 0)
            {
                throw new Fault("AuthenticationError: a developerToken and a clientCustomerId are required.");
            }
            Match select = Regex.Match(Text(query, "query"), @"^\s*SELECT\s+(.+?)(\s+(FROM|WHERE|ORDER\s+BY|LIMIT|DURING)\s.*)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!select.Success)
            {
                throw new Fault("QueryError: the query must begin with SELECT and name its fields.");
            }
            string[] fields = select.Groups[1].Value.Split(',');
            List<Dictionary<string, string>> found;
            lock (sync)
            {
                rows.TryGetValue(Text(header, "clientCustomerId") + "/" + service, out found);
                found = new List<Dictionary<string, string>>(found ?? new List<Dictionary<string, string>>());
            }
            // Everything from ORDER BY or LIMIT onward is dropped, so this stub neither sorts nor
            // limits the rows, unlike the real service, which honours both.
            Match where = Regex.Match(Text(query, "query"), @"\sWHERE\s+(.+?)(\s+(ORDER\s+BY|LIMIT|DURING)\s.*)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (string condition in where.Success ? Regex.Split(where.Groups[1].Value, @"\s+AND\s+", RegexOptions.IgnoreCase) : new string[0])
            {
                Match test = Regex.Match(condition, @"^\s*(\w+)\s*(=|IN\s*\((.*)\)|\S+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!test.Success || test.Groups[2].Value != "=" && !test.Groups[3].Success)
                {
                    // Real AWQL also takes operators such as CONTAINS, < and >; this stub refuses
                    // them with a fault.
                    throw new Fault("QueryError: only = and IN are served, not " + condition.Trim());
                }
                string[] values = (test.Groups[3].Success ? test.Groups[3].Value.Split(',') : new[] { condition.Substring(test.Length) }).Select(v => v.Trim().Trim('\'', '"')).ToArray();
                found = found.Where(row => row.Any(value => string.Equals(value.Key.Split('/').Last(), test.Groups[1].Value, StringComparison.OrdinalIgnoreCase) && values.Contains(value.Value))).ToList();
            }
            StringBuilder entries = new StringBuilder();
            foreach (Dictionary<string, string> row in found)
            {
                XmlDocument entry = new XmlDocument();
                entry.AppendChild(entry.CreateElement("entries", query.NamespaceURI));
                foreach (KeyValuePair<string, string> value in row)
                {
                    string[] steps = value.Key.Split('/');
                    if (Array.Exists(fields, f => string.Equals(f.Trim(), steps[steps.Length - 1], StringComparison.OrdinalIgnoreCase)))
                    {
                        XmlElement parent = entry.DocumentElement;
                        foreach (string step in steps)
                        {
                            XmlElement child = (XmlElement)parent.SelectSingleNode("*[local-name()='" + step + "']") ?? (XmlElement)parent.AppendChild(entry.CreateElement(step, query.NamespaceURI));
                            parent = child;
                        }
                        parent.InnerText = value.Value;
                    }
                }
                entries.Append(entry.DocumentElement.OuterXml);
            }
            return Envelope("<queryResponse xmlns=\"" + SecurityElement.Escape(query.NamespaceURI) + "\"><rval><totalNumEntries>" + found.Count + "</totalNumEntries>" + entries + "</rval></queryResponse>");
        }

        /// <summary>
        /// The token of "Bearer {token}" or "GoogleLogin auth={token}".
        /// </summary>
        private static string Token(string authorization)
        {
            Match match = Regex.Match(authorization ?? "", "^(Bearer |GoogleLogin auth=)(.+)$");
            return match.Success ? match.Groups[2].Value : null;
        }

        private static string Text(XmlElement parent, string name)
        {
            XmlNode node = parent.SelectSingleNode("*[local-name()='" + name + "']");
            return node == null ? "" : node.InnerText;
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
        }

        private sealed class Fault : Exception
        {
            public Fault(string message) : base(message)
            {
            }
        }
    }
}
