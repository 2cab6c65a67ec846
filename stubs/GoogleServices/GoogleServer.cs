// Stand-in: a small web server for the Google endpoints the provider calls, which cannot be
// reached from here. It listens on 127.0.0.1 at a port chosen at start and keeps its data in memory.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GoogleServices
{
    /// <summary>
    /// Serves Drive v2 under /drive/v2 and /upload/drive/v2, Calendar v3 under /calendar/v3, the
    /// contact groups feed under /m8/feeds/groups, and the ads service. Every Google API request must carry
    /// "Authorization: Bearer {token}" with the token given at construction, that of the user whose email is given.
    /// </summary>
    public sealed class GoogleServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string accessToken;
        private readonly string email;

        public string BaseUrl { get; private set; }
        public DriveService Drive { get; private set; }
        public CalendarService Calendar { get; private set; }
        public ContactGroupService ContactGroups { get; private set; }
        public readonly AdsService Ads = new AdsService();

        public GoogleServer(string accessToken, string email)
        {
            this.accessToken = accessToken;
            this.email = email;
        }

        public void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            Drive = new DriveService(BaseUrl);
            Calendar = new CalendarService(BaseUrl, email);
            ContactGroups = new ContactGroupService(BaseUrl);
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Exchange exchange = new Exchange(context);
            try
            {
                if (Ads.Handle(exchange))
                {
                    return;
                }
                string authorization = context.Request.Headers["Authorization"];
                if (string.IsNullOrEmpty(authorization))
                {
                    exchange.Error(401, "Login Required");
                }
                else if (authorization != "Bearer " + accessToken)
                {
                    exchange.Error(401, "Invalid Credentials");
                }
                else if (!Drive.Handle(exchange) && !Calendar.Handle(exchange) && !ContactGroups.Handle(exchange))
                {
                    exchange.Error(404, "Not Found");
                }
            }
            catch (Exception error)
            {
                exchange.Error(500, error.Message);
            }
            finally
            {
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// One request and its reply.
    /// </summary>
    public sealed class Exchange
    {
        public readonly HttpListenerContext Context;
        public readonly string Method;
        public readonly string Path;
        public readonly byte[] Body;

        public Exchange(HttpListenerContext context)
        {
            Context = context;
            Method = context.Request.HttpMethod;
            Path = context.Request.Url.AbsolutePath;
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            Body = body.ToArray();
        }

        public string Query(string name)
        {
            return Context.Request.QueryString[name];
        }

        public string Header(string name)
        {
            return Context.Request.Headers[name];
        }

        /// <summary>
        /// The body as a JSON object, read leniently (the provider quotes most values).
        /// </summary>
        public JObject Json()
        {
            string text = Encoding.UTF8.GetString(Body).Trim();
            return text.Length == 0 ? new JObject() : JObject.Parse(text);
        }

        public void Reply(int status, JToken json)
        {
            Reply(status, json == null ? new byte[0] : Encoding.UTF8.GetBytes(json.ToString(Formatting.Indented)), "application/json; charset=UTF-8");
        }

        public void Reply(int status, byte[] body, string contentType)
        {
            HttpListenerResponse response = Context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        public void Error(int code, string message)
        {
            // Each error item gives a domain and a message but no reason, unlike Google's error
            // replies, whose items also carry one.
            JObject error = new JObject
            {
                ["error"] = new JObject
                {
                    ["errors"] = new JArray(new JObject { ["domain"] = "global", ["message"] = message }),
                    ["code"] = code,
                    ["message"] = message
                }
            };
            Reply(code, error);
        }
    }
}
