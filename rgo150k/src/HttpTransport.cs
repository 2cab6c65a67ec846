using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace rgo150k
{
	/// <summary>
	/// The HTTP transport of the ads operations, sending on System.Net with the settings of
	/// HttpTransportBase. A reply with a status of 400 or more is an error carrying the status and
	/// the body, after the reply has been kept.
	/// </summary>
	internal class HttpTransport : HttpTransportBase
	{
		/// <summary>
		/// Filled from each reply by ReadResponse and replaced by the next one.
		/// </summary>
		private string responseHeadersText = "";
		private string responseContentType = "";
		private int statusCode = 0;

		public HttpTransport(ScriptItem properties) : base(properties)
		{
		}

		public void SetRequestContentType(string value)
		{
			SetContentType(value);
		}

		public void SetFormData(string value)
		{
			SetPostData(value);
		}

		public void SetBody(string value)
		{
			SetData(value);
		}

		public void SetRequestHeader(string name, string value)
		{
			AddHeader(name, value);
		}

		public void SetRequestUrl(string value)
		{
			SetUrl(value);
		}

		public void SetEventHandler(ITransportHandler value)
		{
			SetHandler(value);
		}

		public void AllowRedirects(bool value)
		{
			SetFollowRedirects(value);
		}

		public void Clear()
		{
			Reset();
		}

		public string PostTo(string requestUrl)
		{
			return Post(requestUrl);
		}

		public string PostRequest()
		{
			return Post();
		}

		public string ReadResponseText()
		{
			return GetResponseText();
		}

		public string ReadResponseCode()
		{
			return GetResponseCode();
		}

		protected internal override void SendRequest()
		{
			if (ValueHelpers.IsEmpty(url))
			{
				throw TransportErrors.Create("HttpException", "No url was given.");
			}
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			// An explicit method is upper-cased. Without one, the request is a POST when there is
			// encoded post data and a GET otherwise.
			request.Method = ValueHelpers.IsEmpty(method) ? (ValueHelpers.IsEmpty(GetEncodedPostData()) ? "GET" : "POST") : method.ToUpperInvariant();
			request.ProtocolVersion = httpVersion == "1.0" ? HttpVersion.Version10 : HttpVersion.Version11;
			request.AllowAutoRedirect = followRedirects;
			// The body is sent at once rather than after waiting for a 100 Continue reply.
			request.ServicePoint.Expect100Continue = false;
			// timeout is in seconds, so 30 becomes 30000 ms. Zero or less means no timeout, and
			// reads and writes use the same limit.
			request.Timeout = timeout > 0 ? timeout * 1000 : System.Threading.Timeout.Infinite;
			request.ReadWriteTimeout = request.Timeout;
			// Cleared first so that no default proxy is used unless proxyServer is set or
			// proxyAuto is exactly "true".
			request.Proxy = null;
			if (!ValueHelpers.IsEmpty(proxyServer))
			{
				WebProxy proxy = new WebProxy(proxyServer, proxyPort);
				if (!ValueHelpers.IsEmpty(proxyUser))
				{
					proxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
				}
				request.Proxy = proxy;
			}
			else if (proxyAuto == "true")
			{
				request.Proxy = WebRequest.GetSystemWebProxy();
			}
			if (!ValueHelpers.IsEmpty(user))
			{
				request.Credentials = new NetworkCredential(user, password);
			}
			if (!ValueHelpers.IsEmpty(contentType))
			{
				request.ContentType = contentType;
			}
			if (!ValueHelpers.IsEmpty(referer))
			{
				request.Referer = referer;
			}
			if (!ValueHelpers.IsEmpty(ifModifiedSince))
			{
				// Parsed with the invariant culture; an unparsable date throws FormatException.
				request.IfModifiedSince = DateTime.Parse(ifModifiedSince, CultureInfo.InvariantCulture);
			}
			KeyEnumerator names = headers.EnumerateKeys();
			while (names.MoveNext())
			{
				string name = (string)names.CurrentKey();
				string value = (string)headers.Get(name);
				// HttpWebRequest rejects Content-Type and User-Agent through the Headers indexer,
				// so they are set through properties. A Content-Type header here replaces
				// contentType set above.
				if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
				{
					request.ContentType = value;
				}
				else if (string.Equals(name, "User-Agent", StringComparison.OrdinalIgnoreCase))
				{
					request.UserAgent = value;
				}
				else
				{
					request.Headers[name] = value;
				}
			}
			if (cookies.Size() > 0)
			{
				// The "&" separators become "; ", so "a=1&b=2" is sent as "a=1; b=2".
				request.Headers["Cookie"] = BuildQueryString(cookies).Replace("&", "; ");
			}
			string data = GetEncodedPostData();
			HttpWebResponse response = null;
			try
			{
				if (!ValueHelpers.IsEmpty(data))
				{
					// ContentLength must be set before the request stream is opened.
					byte[] body = Encoding.GetEncoding(charset).GetBytes(data);
					request.ContentLength = body.Length;
					using (Stream output = request.GetRequestStream())
					{
						output.Write(body, 0, body.Length);
					}
				}
				try
				{
					// A WebException that carries a response, such as a 404, is not rethrown here.
					// The reply is read and kept, and the status check below throws. Without a
					// response, the error becomes an HttpException with its message.
					response = (HttpWebResponse)request.GetResponse();
				}
				catch (WebException error)
				{
					response = error.Response as HttpWebResponse;
					if (response == null)
					{
						throw TransportErrors.Create("HttpException", error.Message);
					}
				}
				ReadResponse(response);
			}
			finally
			{
				// Closed even when reading the reply fails.
				if (response != null)
				{
					response.Close();
				}
			}
			// Thrown after the reply is stored, so its headers and body stay readable. The message
			// reads like "404 Not Found: body".
			if (statusCode >= 400)
			{
				string text = GetResponseText();
				throw TransportErrors.Create("HttpException", responseCode + " " + responseDescription + (ValueHelpers.IsEmpty(text) ? "" : ": " + text));
			}
		}

		/// <summary>
		/// The header text starts with a status line such as "HTTP/1.1 200 OK", then one CRLF line
		/// per header value. A Set-Cookie of "sid=abc; Path=/" stores sid as "abc", and values
		/// without a name before '=' are skipped.
		/// </summary>
		private void ReadResponse(HttpWebResponse response)
		{
			statusCode = (int)response.StatusCode;
			responseCode = ValueHelpers.FormatInt(statusCode);
			responseDescription = response.StatusDescription;
			responseContentType = response.ContentType ?? "";
			responseHeaders = new NameValueTable();
			responseCookies = new NameValueTable();
			StringBuilder text = new StringBuilder("HTTP/" + response.ProtocolVersion + " " + responseCode + " " + responseDescription);
			for (int index = 0; index < response.Headers.Count; index++)
			{
				string name = response.Headers.GetKey(index);
				foreach (string value in response.Headers.GetValues(index))
				{
					text.Append("\r\n" + name + ": " + value);
					responseHeaders.Put(name, value);
					int equals = value.IndexOf('=');
					if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase) && equals > 0)
					{
						responseCookies.Put(value.Substring(0, equals).Trim(), value.Substring(equals + 1).Split(';')[0]);
					}
				}
			}
			responseHeadersText = text.ToString();
			responseHeaderData = Encoding.GetEncoding(28591).GetBytes(responseHeadersText);
			location = response.Headers["Location"];
			MemoryStream body = new MemoryStream();
			using (Stream input = response.GetResponseStream())
			{
				input.CopyTo(body);
			}
			responseData = body.ToArray();
			// Cleared so that GetResponseText decodes the new bytes on its first call.
			responseBody = null;
		}

		public override string GetResponseHeadersText()
		{
			return responseHeadersText;
		}

		public override string GetResponseContentType()
		{
			return responseContentType;
		}

		public override int GetStatusCodeValue()
		{
			return statusCode;
		}

		public override string GetStatusText()
		{
			return responseDescription;
		}

		/// <summary>
		/// The body in the charset the reply names, or else the one set.
		/// </summary>
		public override string GetResponseText()
		{
			if (responseBody == null)
			{
				string name = charset;
				int charsetIndex = responseContentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
				if (charsetIndex >= 0)
				{
					name = responseContentType.Substring(charsetIndex + 8).Split(';')[0].Trim().Trim('"');
				}
				responseBody = Encoding.GetEncoding(name).GetString(responseData);
			}
			return responseBody;
		}

		public override byte[] GetResponseBytes()
		{
			return responseData;
		}

		/// <summary>
		/// Sets one of the request settings by the name the item gives it.
		/// </summary>
		public override void SetProperty(string name, string value)
		{
			// Names are matched case-insensitively, and a null name falls to the throw. The
			// current timeout is passed as the default, and followredirects defaults to true.
			switch ((name ?? "").ToLowerInvariant())
			{
				case "url": SetUrl(value); break;
				case "method": method = value; break;
				case "contenttype": SetContentType(value); break;
				case "data": SetPostData(value); break;
				case "timeout": SetTimeout(ValueHelpers.ToIntOrDefault(value, timeout)); break;
				case "followredirects": SetFollowRedirects(ValueHelpers.ToBool(value, true)); break;
				case "referer": SetReferer(value); break;
				case "charset": charset = value; break;
				default: throw new EngineException("Unknown property: " + name);
			}
		}

		public override Stream GetResponseStream()
		{
			// Each call returns a new read-only stream over the same bytes.
			return new MemoryStream(responseData, false);
		}
	}
}
