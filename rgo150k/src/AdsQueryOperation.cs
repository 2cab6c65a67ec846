using System;

namespace rgo150k {
  /// <summary>
  /// Base for the ad query operations: it builds the SOAP query, signs in and caches tokens per
  /// service and email, and retries once when the token has expired.
  /// </summary>
  class AdsQueryOperation : AdsOperation {
    internal HttpTransport transport = null;
    internal SoapEnvelope envelope;
    /// <summary>
    /// The service URL is formed from L, then the API version in c, then "/" and the service name
    /// in F; c and F are kept per thread, so concurrent requests do not share them.
    /// </summary>
    public static string ServiceUrl = "https://adwords.google.com/api/adwords/cm/";
    public static string LoginUrl = "https://www.google.com/accounts/ClientLogin";
    [ThreadStatic]
    private static string serviceName = "";
    private static string apiKey = "";
    private static string loginSource = "nsoftware-melmetro";
    public static string EntriesPath = "/Envelope/Body/queryResponse/rval/entries";
    /// <summary>
    /// The token cache is shared by every instance, so all access goes through tokenCacheLock.
    /// </summary>
    private static NameValueTable tokenCache = new NameValueTable();
    private static object tokenCacheLock = new object();
    [ThreadStatic]
    public static string ApiVersion = "";
    [ThreadStatic]
    public static string QueryService = "";
    public AdsQueryOperation() {
    }

    public void EmitRows(string response, NameValueTable pathMap, string rowPath, bool hook) {
      this.envelope.EmitRows(response, pathMap, rowPath, hook);
    }

    /// <summary>
    /// Validates the query inputs and builds the SOAP envelope; a query containing "*" is rejected
    /// before any request is made.
    /// </summary>
    public string BuildEnvelope(ScriptItem item, string authToken) {
      AttributeMap attributes = item.GetInputs();
      if (ValueHelpers.IsEmpty(attributes.Get("query"))) {
        throw new OperationException("Input attribute not specified.", "You must specify a query input.");
      }

      if (attributes.Get("query").Contains("*")) {
        throw new OperationException("Invalid query input.", "'*' is not supported by Google Adwords.  Please visit the following for more information: https://developers.google.com/adwords/api/docs/guides/awql");
      }

      if (ValueHelpers.IsEmpty(attributes.Get("developerToken"))) {
        throw new OperationException("Input attribute not specified.", "You must specify a developer Token");
      }

      if (ValueHelpers.IsEmpty(attributes.Get("clientCustomerId"))) {
        throw new OperationException("Input attribute not specified.", "You must specify a client customer Id");
      }

      if (ValueHelpers.IsEmpty(attributes.Get("APIVersion"))) {
        throw new OperationException("Input attribute not specified.", "You must specify an APIVersion.");
      }
      AdsQueryOperation.ApiVersion = ValueHelpers.DefaultIfEmpty(attributes.Get("APIVersion"), "");
      string baseUrl = AdsQueryOperation.ServiceUrl;
      this.envelope = new SoapEnvelope(item);
      this.envelope.SetEnvelopeAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
      this.envelope.SetEnvelopeAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
      this.envelope.SetHeader("RequestHeader@xmlns", baseUrl + AdsQueryOperation.ApiVersion);
      // The token length tells the two kinds apart: 100 or more characters is put in the SOAP
      // header, and a shorter one goes only into the Authorization header.
      if (authToken.Length >= 100) {
        this.envelope.SetHeader("RequestHeader/authToken", authToken);
      }

      this.envelope.SetHeader("RequestHeader/developerToken", attributes.Get("developerToken"));
      this.envelope.SetHeader("RequestHeader/clientCustomerId", attributes.Get("clientCustomerId"));
      this.envelope.SetHeader("RequestHeader/userAgent", attributes.Get("useragent"));
      this.envelope.SetBody("query@xmlns", baseUrl + AdsQueryOperation.ApiVersion);
      this.envelope.SetBody("query/query", attributes.Get("query"));
      return this.envelope.GetXml();
    }

    /// <summary>
    /// Posts the envelope and returns the response body; an expired token is refreshed and resent
    /// at most once.
    /// </summary>
    public string PostEnvelope(string requestBody, string authToken, bool flag, ScriptItem item) {
      this.transport = new HttpTransport(item);
      this.transport.SetRequestContentType("text/xml; charset=utf-8");
      this.transport.SetRequestHeader("SOAPAction", "");
      this.transport.Clear();
      this.transport.SetEventHandler(null);
      this.transport.SetRequestUrl(AdsQueryOperation.ServiceUrl + AdsQueryOperation.ApiVersion + "/" + AdsQueryOperation.QueryService);
      this.transport.SetBody(requestBody);
      string authorization = "";
      if (!ValueHelpers.IsEmpty(authToken)) {
        // Tokens shorter than 100 characters are sent as "Bearer"; longer ones use the
        // "GoogleLogin auth=" scheme.
        if (authToken.Length < 100) {
          authorization = "Bearer " + authToken;
        } else {
          authorization = "GoogleLogin auth=" + authToken;
        }
      }
      bool retry = false;
      do {
        try {
          this.transport.SetRequestHeader("Authorization", authorization);
          this.transport.PostRequest();
          retry = false;
        } catch (OperationException ex) {
          string message = ex.Detail();
          // Rethrows unless this is the first failure, the message contains "token expired", and
          // token sharing is on; the retry flag prevents a second refresh.
          if (retry || message == null || message.ToLower().IndexOf("token expired") < 0 || !ValueHelpers.ToBool(base.currentItem.GetInput("shareauthtoken"), false)) {
            retry = false;
            throw ex;
          } else {
            retry = true;
            // The stale cached token is removed first, so Q with isRetry true logs in again
            // instead of reading it back from the cache.
            RemoveCachedToken(base.currentItem, AdsQueryOperation.serviceName);
            string token = GetAuthToken(base.currentItem, AdsQueryOperation.serviceName, retry);
            authorization = "GoogleLogin auth=" + token;
            // The sign-in used this transport: point it at the service again, with an envelope
            // that carries the new token.
            this.transport.SetRequestUrl(AdsQueryOperation.ServiceUrl + AdsQueryOperation.ApiVersion + "/" + AdsQueryOperation.QueryService);
            this.transport.SetBody(BuildEnvelope(base.currentItem, token));
            this.transport.SetRequestContentType("text/xml; charset=utf-8");
          }
        }
      } while (retry);
      return this.transport.ReadResponseText();
    }

    protected internal string SignIn(ScriptItem item, string service) {
      base.currentItem = item;
      return GetAuthToken(item, service, false);
    }

    /// <summary>
    /// Token resolution in order: an explicit authtoken, then a cached shared token (skipped on
    /// retry), then a fresh login with email and password.
    /// </summary>
    protected internal string GetAuthToken(ScriptItem item, string service, bool isRetry) {
      AdsQueryOperation.serviceName = service;
      ReadApiKey(item);
      string token = item.GetInput("authtoken");
      if (!ValueHelpers.IsEmpty(token)) {
        return token;
      }
      string email = item.GetInput("email");
      if (!ValueHelpers.IsEmpty(email) && email.IndexOf("@") == -1) {
        email = email + "@gmail.com";
      }

      string password = item.GetInput("password");
      if (ValueHelpers.IsEmpty(email) || ValueHelpers.IsEmpty(password)) {
        throw new EngineException("You must provide the authtoken or both email and password.");
      }

      String shareauthtoken = item.GetInput("shareauthtoken");
      // The cache is only read when sharing is enabled, but the login result below is always
      // stored.
      if (!isRetry && ValueHelpers.ToBool(shareauthtoken, false)) {
        token = GetCachedToken(item, service);
        if (!ValueHelpers.IsEmpty(token)) {
          return token;
        }
      }

      string authToken = "";
      if (this.transport == null) {
        this.transport = new HttpTransport(item);
      }

      this.transport.SetEventHandler(null);
      this.transport.SetFormData("accountType=HOSTED_OR_GOOGLE&service=" + service + "&Email=" + Uri.EscapeDataString(email) + "&Passwd=" + Uri.EscapeDataString(password) + "&source=" + AdsQueryOperation.loginSource);
      this.transport.SetRequestContentType("application/x-www-form-urlencoded");
      this.transport.AllowRedirects(true);
      try {
        this.transport.PostTo(AdsQueryOperation.LoginUrl);
        // The token is the text after "Auth=" in the login response, with surrounding whitespace
        // trimmed.
        authToken = this.transport.ReadResponseText().Substring(this.transport.ReadResponseText().IndexOf("Auth=") + 5).Trim();
      } catch (OperationException ex) {
        // A 403 status is reported as rejected credentials; any other failure passes its message
        // on.
        if (this.transport.ReadResponseCode().IndexOf("403") > -1) {
          throw new EngineException("Authentication failed. Reenter your credentials.");
        }
        throw new EngineException("Authentication failed: " + ex.Detail());
      }
      this.transport.Clear();
      SetCachedToken(item, service, authToken);
      return authToken;
    }

    protected internal void ReadApiKey(ScriptItem item) {
      string apikey = item.GetInput("apikey");
      if (!ValueHelpers.IsEmpty(apikey)) {
        AdsQueryOperation.apiKey = apikey;
      }
    }

    private string GetCachedToken(ScriptItem item, string service) {
      string key = GetCacheKey(item, service);
      string cached;
      object lockObject;
      // The lock object is captured into lockObject, so Exit releases exactly the object that
      // Enter took.
      System.Threading.Monitor.Enter(lockObject = AdsQueryOperation.tokenCacheLock);
      try {
        if (AdsQueryOperation.tokenCache.ContainsKey(key)) {
          cached = (string)AdsQueryOperation.tokenCache.Get(key);
        } else {
          cached = null;
        }
      }
      finally { System.Threading.Monitor.Exit(lockObject); }
      return cached;
    }

    private void SetCachedToken(ScriptItem item, string service, string token) {
      string key = GetCacheKey(item, service);
      object lockObject;
      System.Threading.Monitor.Enter(lockObject = AdsQueryOperation.tokenCacheLock);
      try {
        AdsQueryOperation.tokenCache.Put(key, token);
      }
      finally { System.Threading.Monitor.Exit(lockObject); }
    }

    private void RemoveCachedToken(ScriptItem item, string service) {
      string key = GetCacheKey(item, service);
      object lockObject;
      System.Threading.Monitor.Enter(lockObject = AdsQueryOperation.tokenCacheLock);
      try {
        AdsQueryOperation.tokenCache.Delete(key);
      }
      finally { System.Threading.Monitor.Exit(lockObject); }
    }

    private string GetCacheKey(ScriptItem item, string service) {
      string email = item.GetInput("email");
      if (!ValueHelpers.IsEmpty(email) && email.IndexOf("@") == -1) {
        email = email + "@gmail.com";
      }

      TextBuilder keyBuilder = new TextBuilder();
      keyBuilder.Append(service);
      keyBuilder.Append(email);
      return keyBuilder.ToString();
    }
  }
}
