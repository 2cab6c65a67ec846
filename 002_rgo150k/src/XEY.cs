using System;

namespace rgo150k {
  /// <summary>
  /// Base for the ad query operations: it builds the SOAP query, signs in and caches tokens per
  /// service and email, and retries once when the token has expired.
  /// </summary>
  class XEY : Xqq {
    internal XTY O = null;
    internal XDW bgq;
    /// <summary>
    /// The service URL is formed from L, then the API version in c, then "/" and the service name
    /// in F; c and F are kept per thread, so concurrent requests do not share them.
    /// </summary>
    public static string L = "https://adwords.google.com/api/adwords/cm/";
    public static string LoginUrl = "https://www.google.com/accounts/ClientLogin";
    [ThreadStatic]
    private static string serviceName = "";
    private static string apiKey = "";
    private static string loginSource = "nsoftware-melmetro";
    public static string e = "/Envelope/Body/queryResponse/rval/entries";
    /// <summary>
    /// The token cache is shared by every instance, so all access goes through tokenCacheLock.
    /// </summary>
    private static Yq tokenCache = new Yq();
    private static object tokenCacheLock = new object();
    [ThreadStatic]
    public static string c = "";
    [ThreadStatic]
    public static string F = "";
    public XEY() {
    }

    public void U(string response, Yq pathMap, string rowPath, bool flag) {
      this.bgq.Y(response, pathMap, rowPath, flag);
    }

    /// <summary>
    /// Validates the query inputs and builds the SOAP envelope; a query containing "*" is rejected
    /// before any request is made.
    /// </summary>
    public string t(ru item, string authToken) {
      SM attributes = item.kk();
      if (lM.ml(attributes.kq("query"))) {
        throw new rb("Input attribute not specified.", "You must specify a query input.");
      }

      if (attributes.kq("query").Contains("*")) {
        throw new rb("Invalid query input.", "'*' is not supported by Google Adwords.  Please visit the following for more information: https://developers.google.com/adwords/api/docs/guides/awql");
      }

      if (lM.ml(attributes.kq("developerToken"))) {
        throw new rb("Input attribute not specified.", "You must specify a developer Token");
      }

      if (lM.ml(attributes.kq("clientCustomerId"))) {
        throw new rb("Input attribute not specified.", "You must specify a client customer Id");
      }

      if (lM.ml(attributes.kq("APIVersion"))) {
        throw new rb("Input attribute not specified.", "You must specify an APIVersion.");
      }
      XEY.c = lM.aa(attributes.kq("APIVersion"), "");
      string baseUrl = XEY.L;
      this.bgq = new XDW(item);
      this.bgq.F("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
      this.bgq.F("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
      this.bgq.L("RequestHeader@xmlns", baseUrl + XEY.c);
      // The token length tells the two kinds apart: 100 or more characters is put in the SOAP
      // header, and a shorter one goes only into the Authorization header.
      if (authToken.Length >= 100) {
        this.bgq.L("RequestHeader/authToken", authToken);
      }

      this.bgq.L("RequestHeader/developerToken", attributes.kq("developerToken"));
      this.bgq.L("RequestHeader/clientCustomerId", attributes.kq("clientCustomerId"));
      this.bgq.L("RequestHeader/userAgent", attributes.kq("useragent"));
      this.bgq.Y("query@xmlns", baseUrl + XEY.c);
      this.bgq.Y("query/query", attributes.kq("query"));
      return this.bgq.d();
    }

    /// <summary>
    /// Posts the envelope and returns the response body; an expired token is refreshed and resent
    /// at most once.
    /// </summary>
    public string V(string requestBody, string authToken, bool flag, ru item) {
      this.O = new XTY(item);
      this.O.A("text/xml; charset=utf-8");
      this.O.lq("SOAPAction", "");
      this.O.lk();
      this.O.lj(null);
      this.O.lh(XEY.L + XEY.c + "/" + XEY.F);
      this.O.oE(requestBody);
      string authorization = "";
      if (!lM.ml(authToken)) {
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
          this.O.lq("Authorization", authorization);
          this.O.ky();
          retry = false;
        } catch (rb ex) {
          string message = ex.P();
          // Rethrows unless this is the first failure, the message contains "token expired", and
          // token sharing is on; the retry flag prevents a second refresh.
          if (retry || message == null || message.ToLower().IndexOf("token expired") < 0 || !lM.C(base.O.EU("shareauthtoken"), false)) {
            retry = false;
            throw ex;
          } else {
            retry = true;
            // The stale cached token is removed first, so Q with isRetry true logs in again
            // instead of reading it back from the cache.
            RemoveCachedToken(base.O, XEY.serviceName);
            string token = Q(base.O, XEY.serviceName, retry);
            authorization = "GoogleLogin auth=" + token;
            // The sign-in used this transport: point it at the service again, with an envelope
            // that carries the new token.
            this.O.lh(XEY.L + XEY.c + "/" + XEY.F);
            this.O.oE(t(base.O, token));
            this.O.A("text/xml; charset=utf-8");
          }
        }
      } while (retry);
      return this.O.lw();
    }

    protected internal string W(ru item, string service) {
      base.O = item;
      return Q(item, service, false);
    }

    /// <summary>
    /// Token resolution in order: an explicit authtoken, then a cached shared token (skipped on
    /// retry), then a fresh login with email and password.
    /// </summary>
    protected internal string Q(ru item, string service, bool isRetry) {
      XEY.serviceName = service;
      J(item);
      string token = item.EU("authtoken");
      if (!lM.ml(token)) {
        return token;
      }
      string email = item.EU("email");
      if (!lM.ml(email) && email.IndexOf("@") == -1) {
        email = email + "@gmail.com";
      }

      string password = item.EU("password");
      if (lM.ml(email) || lM.ml(password)) {
        throw new lp("You must provide the authtoken or both email and password.");
      }

      String shareauthtoken = item.EU("shareauthtoken");
      // The cache is only read when sharing is enabled, but the login result below is always
      // stored.
      if (!isRetry && lM.C(shareauthtoken, false)) {
        token = GetCachedToken(item, service);
        if (!lM.ml(token)) {
          return token;
        }
      }

      string authToken = "";
      if (this.O == null) {
        this.O = new XTY(item);
      }

      this.O.lj(null);
      this.O.ok("accountType=HOSTED_OR_GOOGLE&service=" + service + "&Email=" + Uri.EscapeDataString(email) + "&Passwd=" + Uri.EscapeDataString(password) + "&source=" + XEY.loginSource);
      this.O.A("application/x-www-form-urlencoded");
      this.O.oo(true);
      try {
        this.O.lk(XEY.LoginUrl);
        // The token is the text after "Auth=" in the login response, with surrounding whitespace
        // trimmed.
        authToken = this.O.lw().Substring(this.O.lw().IndexOf("Auth=") + 5).Trim();
      } catch (rb ex) {
        // A 403 status is reported as rejected credentials; any other failure passes its message
        // on.
        if (this.O.lN().IndexOf("403") > -1) {
          throw new lp("Authentication failed. Reenter your credentials.");
        }
        throw new lp("Authentication failed: " + ex.P());
      }
      this.O.lk();
      SetCachedToken(item, service, authToken);
      return authToken;
    }

    protected internal void J(ru item) {
      string apikey = item.EU("apikey");
      if (!lM.ml(apikey)) {
        XEY.apiKey = apikey;
      }
    }

    private string GetCachedToken(ru item, string service) {
      string key = GetCacheKey(item, service);
      string cached;
      object lockObject;
      // The lock object is captured into lockObject, so Exit releases exactly the object that
      // Enter took.
      System.Threading.Monitor.Enter(lockObject = XEY.tokenCacheLock);
      try {
        if (XEY.tokenCache.ContainsKey(key)) {
          cached = (string)XEY.tokenCache.g(key);
        } else {
          cached = null;
        }
      }
      finally { System.Threading.Monitor.Exit(lockObject); }
      return cached;
    }

    private void SetCachedToken(ru item, string service, string token) {
      string key = GetCacheKey(item, service);
      object lockObject;
      System.Threading.Monitor.Enter(lockObject = XEY.tokenCacheLock);
      try {
        XEY.tokenCache.d(key, token);
      }
      finally { System.Threading.Monitor.Exit(lockObject); }
    }

    private void RemoveCachedToken(ru item, string service) {
      string key = GetCacheKey(item, service);
      object lockObject;
      System.Threading.Monitor.Enter(lockObject = XEY.tokenCacheLock);
      try {
        XEY.tokenCache.I(key);
      }
      finally { System.Threading.Monitor.Exit(lockObject); }
    }

    private string GetCacheKey(ru item, string service) {
      string email = item.EU("email");
      if (!lM.ml(email) && email.IndexOf("@") == -1) {
        email = email + "@gmail.com";
      }

      Yf keyBuilder = new Yf();
      keyBuilder.kj(service);
      keyBuilder.kj(email);
      return keyBuilder.ToString();
    }
  }
}
