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
	internal class XTY : HttpTransportBase
	{
		private string responseHeadersText = "";
		private string responseContentType = "";
		private int statusCode = 0;

		public XTY(ru properties) : base(properties)
		{
		}

		public void A(string value)
		{
			SetContentType(value);
		}

		public void ok(string value)
		{
			SetPostData(value);
		}

		public void oE(string value)
		{
			SetData(value);
		}

		public void lq(string name, string value)
		{
			AddHeader(name, value);
		}

		public void lh(string value)
		{
			SetUrl(value);
		}

		public void lj(XAZ value)
		{
			SetHandler(value);
		}

		public void oo(bool value)
		{
			SetFollowRedirects(value);
		}

		public void lk()
		{
			Reset();
		}

		public string lk(string requestUrl)
		{
			return Post(requestUrl);
		}

		public string ky()
		{
			return Post();
		}

		public string lw()
		{
			return GetResponseText();
		}

		public string lN()
		{
			return GetResponseCode();
		}

		protected internal override void SendRequest()
		{
			if (lM.ml(url))
			{
				throw XTu.g("HttpException", "No url was given.");
			}
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = lM.ml(method) ? (lM.ml(GetEncodedPostData()) ? "GET" : "POST") : method.ToUpperInvariant();
			request.ProtocolVersion = httpVersion == "1.0" ? HttpVersion.Version10 : HttpVersion.Version11;
			request.AllowAutoRedirect = followRedirects;
			request.ServicePoint.Expect100Continue = false;
			request.Timeout = timeout > 0 ? timeout * 1000 : System.Threading.Timeout.Infinite;
			request.ReadWriteTimeout = request.Timeout;
			request.Proxy = null;
			if (!lM.ml(proxyServer))
			{
				WebProxy proxy = new WebProxy(proxyServer, proxyPort);
				if (!lM.ml(proxyUser))
				{
					proxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
				}
				request.Proxy = proxy;
			}
			else if (proxyAuto == "true")
			{
				request.Proxy = WebRequest.GetSystemWebProxy();
			}
			if (!lM.ml(user))
			{
				request.Credentials = new NetworkCredential(user, password);
			}
			if (!lM.ml(contentType))
			{
				request.ContentType = contentType;
			}
			if (!lM.ml(referer))
			{
				request.Referer = referer;
			}
			if (!lM.ml(ifModifiedSince))
			{
				request.IfModifiedSince = DateTime.Parse(ifModifiedSince, CultureInfo.InvariantCulture);
			}
			YO names = headers.g();
			while (names.kG())
			{
				string name = (string)names.kU();
				string value = (string)headers.g(name);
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
			if (cookies.L() > 0)
			{
				request.Headers["Cookie"] = BuildQueryString(cookies).Replace("&", "; ");
			}
			string data = GetEncodedPostData();
			HttpWebResponse response = null;
			try
			{
				if (!lM.ml(data))
				{
					byte[] body = Encoding.GetEncoding(charset).GetBytes(data);
					request.ContentLength = body.Length;
					using (Stream output = request.GetRequestStream())
					{
						output.Write(body, 0, body.Length);
					}
				}
				try
				{
					response = (HttpWebResponse)request.GetResponse();
				}
				catch (WebException error)
				{
					response = error.Response as HttpWebResponse;
					if (response == null)
					{
						throw XTu.g("HttpException", error.Message);
					}
				}
				ReadResponse(response);
			}
			finally
			{
				if (response != null)
				{
					response.Close();
				}
			}
			if (statusCode >= 400)
			{
				string text = GetResponseText();
				throw XTu.g("HttpException", responseCode + " " + responseDescription + (lM.ml(text) ? "" : ": " + text));
			}
		}

		private void ReadResponse(HttpWebResponse response)
		{
			statusCode = (int)response.StatusCode;
			responseCode = lM.mN(statusCode);
			responseDescription = response.StatusDescription;
			responseContentType = response.ContentType ?? "";
			responseHeaders = new Yq();
			responseCookies = new Yq();
			StringBuilder text = new StringBuilder("HTTP/" + response.ProtocolVersion + " " + responseCode + " " + responseDescription);
			for (int index = 0; index < response.Headers.Count; index++)
			{
				string name = response.Headers.GetKey(index);
				foreach (string value in response.Headers.GetValues(index))
				{
					text.Append("\r\n" + name + ": " + value);
					responseHeaders.d(name, value);
					int equals = value.IndexOf('=');
					if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase) && equals > 0)
					{
						responseCookies.d(value.Substring(0, equals).Trim(), value.Substring(equals + 1).Split(';')[0]);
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
				int at = responseContentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
				if (at >= 0)
				{
					name = responseContentType.Substring(at + 8).Split(';')[0].Trim().Trim('"');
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
			switch ((name ?? "").ToLowerInvariant())
			{
				case "url": SetUrl(value); break;
				case "method": method = value; break;
				case "contenttype": SetContentType(value); break;
				case "data": SetPostData(value); break;
				case "timeout": SetTimeout(lM.L(value, timeout)); break;
				case "followredirects": SetFollowRedirects(lM.C(value, true)); break;
				case "referer": SetReferer(value); break;
				case "charset": charset = value; break;
				default: throw new lp("Unknown property: " + name);
			}
		}

		public override Stream GetResponseStream()
		{
			return new MemoryStream(responseData, false);
		}
	}
}
