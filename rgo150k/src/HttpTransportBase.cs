using System;
namespace rgo150k {
  using System.IO;
  /// <summary>
  /// Base for HTTP transports: it holds the request configuration and the response state, and
  /// leaves the actual sending and reading of the response to subclasses through SendRequest and
  /// the abstract response accessors.
  /// </summary>
  internal abstract class HttpTransportBase : Transport {
    /// <summary>
    /// The ScriptItem given to the constructor or to Initialize; Initialize reads it again for the
    /// cookie:* inputs.
    /// </summary>
    protected internal ScriptItem settings;
    protected internal string url = null;
    /// <summary>
    /// Request headers keyed by name; filled from the header:name/header:value input pairs and from
    /// AddHeader, and replaced by SetHeaders or Reset.
    /// </summary>
    protected internal NameValueTable headers = new NameValueTable();
    /// <summary>
    /// Parallel to headerValues: the entry at index i of each array forms one header pair; both
    /// stay null when no header inputs are given and again after Reset.
    /// </summary>
    protected internal string[] headerNames = null;
    protected internal string[] headerValues = null;
    /// <summary>
    /// Stays null unless at least one internalconfig input exists; otherwise it holds every such
    /// value in input order.
    /// </summary>
    protected internal string[] internalConfig = null;
    protected internal string user = null;
    protected internal string password = null;
    protected internal string authScheme = "";
    protected internal string kerberosSpn = "";
    protected internal string kerberosRealm = "";
    protected internal string kerberosKdc = "";
    protected internal string proxyServer = null;
    /// <summary>
    /// Kept as a lowercased string; when it equals "true", Initialize skips reading the explicit
    /// proxy port, user, password, token and SSL type.
    /// </summary>
    protected internal string proxyAuto = "false";
    /// <summary>
    /// -1 means no port was read; it stays that way unless a proxy server is given and proxyAuto is
    /// not "true".
    /// </summary>
    protected internal int proxyPort = -1;
    protected internal string proxyUser = null;
    protected internal string proxyPassword = null;
    protected internal string proxyAuthScheme = null;
    protected internal string proxyAuthToken = null;
    /// <summary>
    /// Defaults to "auto" and is replaced only when a proxy_ssltype input is present.
    /// </summary>
    protected internal string proxySslType = "auto";
    protected internal string firewallServer = null;
    /// <summary>
    /// -1 until a firewall server input is present and firewall_port is read.
    /// </summary>
    protected internal int firewallPort = -1;
    protected internal string firewallUser = null;
    protected internal string firewallPassword = null;
    protected internal string firewallType = null;
    /// <summary>
    /// Cookie names here are the input names without their "cookie:" prefix.
    /// </summary>
    protected internal NameValueTable cookies = new NameValueTable();
    /// <summary>
    /// Default used when the timeout input is empty.
    /// </summary>
    protected internal int timeout = 60;
    protected internal string contentType = null;
    protected internal string postData = null;
    protected internal string ifModifiedSince = null;
    protected internal string method = null;
    protected internal string responseBody = null;
    protected internal byte[] requestData = null;
    protected internal bool followRedirects = true;
    protected internal NameValueTable responseHeaders = new NameValueTable();
    protected internal NameValueTable responseCookies = new NameValueTable();
    /// <summary>
    /// Starts as an empty array rather than null, so it can be read before any request has run.
    /// </summary>
    protected internal byte[] responseData = new byte[0];
    protected internal byte[] responseHeaderData = new byte[0];
    protected internal NameValueTable formFields = new NameValueTable();
    protected internal string uploadFile = null;
    protected internal byte[] uploadData = null;
    /// <summary>
    /// Holds only "1.0" or "1.1" when set through SetHttpVersion.
    /// </summary>
    protected internal string httpVersion = "1.1";
    protected internal string encodingType = "URL";
    protected internal string recordToFile = null;
    protected internal bool autoDecode = true;
    protected internal string charset = "utf-8";
    protected internal string referer = null;
    protected internal string responseCode = "";
    protected internal string responseDescription = "";
    protected internal string location = null;
    protected internal ITransportHandler handler = null;
    protected internal string logFile = null;
    /// <summary>
    /// Stays 1 unless a verbosity input is given.
    /// </summary>
    protected internal int verbosity = 1;
    protected internal string connectionId = null;
    protected internal string logPrefix = null;
    protected internal bool useManagedSecurityApi = false;

    /// <summary>
    /// Leaves every field at its default; Initialize or the setters must supply the url before a
    /// request is sent.
    /// </summary>
    public HttpTransportBase() {
    }

    /// <summary>
    /// Initialize assigns settings again, so the assignment here only repeats that step.
    /// </summary>
    public HttpTransportBase(ScriptItem properties) {
      settings=properties;
      Initialize(properties);
      return;
    }
    
    // Constructs a string with (key,value) pairs formatted
    // similar to the way an HTTP Post is formatted.
    // e.g. field1=value&field2=value2
    protected internal string BuildQueryString(NameValueTable fields) {
      // The key is appended as is and only the value is URL-encoded, so keys must already be safe
      // for a query string. For example, {a:"1", b:"2"} gives "a=1&b=2", in the order the table
      // enumerates.
      TextBuilder builder=new TextBuilder();
      KeyEnumerator keys=fields.EnumerateKeys();
      for(; keys.MoveNext(); ) {
        string key=(string)keys.CurrentKey();
        // The builder is empty only before the first pair, so the "&" goes between pairs and never
        // in front of the first one.
        if(builder.Length() > 0) {
          builder.Append("&");
        }
        builder.Append(key);
        builder.Append("=");
        builder.Append(rgo150k.ValueHelpers.UrlEncode((string)fields.Get(key)));
      }
      return builder.ToString();
    }
    
    /// <summary>
    /// Implementations send the request described by the fields and fill in the response fields;
    /// Get, Post and the others set method and, optionally, url before calling it.
    /// </summary>
    protected internal abstract void SendRequest();
    
    protected internal void Initialize(ScriptItem properties) {
      settings=properties;
      url=properties.GetInput("url");
      if((url != null) && !(url.ToLower().StartsWith("http://")) && !(url.ToLower().StartsWith("https://"))) {
        throw TransportErrors.Create("HttpException","The url must begin with http:// or https://");
      }
      user=properties.GetInput("user");
      password=properties.GetInput("password");
      authScheme=properties.GetInput("");
      kerberosSpn=properties.GetInput("kerberosspn");
      kerberosRealm=properties.GetInput("kerberosrealm");
      this.kerberosKdc=properties.GetInput("kerberoskdc");
      // "cookie:" is 7 characters long, so an input named "cookie:sid" is stored under "sid".
      string[] cookieKeys=settings.GetInputs().NamesLike("cookie:*");
      if(cookieKeys != null) {
        int index=0;
        for(; index < cookieKeys.Length; index++) {
          string cookieKey=cookieKeys[index];
          this.cookies.Put(StringHelpers.Rest(cookieKey,7),settings.GetInput(cookieKey));
        }
      }
      if(properties.GetInputCount("internalconfig") > 0) {
        int count=properties.GetInputs().Count("internalconfig");
        internalConfig=new string[count];
        int index=0;
        for(; index < count; index++) {
          internalConfig[index]=properties.GetInputAt("internalconfig",index);
        }
      }
      recordToFile=properties.GetInput("recordtofile");
      // Names and values are paired by position. A count mismatch throws before any array is
      // allocated, and the arrays keep every pair even when the headers table receives the same
      // name twice.
      if(properties.GetInputCount("header:name") > 0) {
        int nameCount=properties.GetInputs().Count("header:name");
        int valueCount=properties.GetInputCount("header:value");
        if(nameCount != valueCount) {
          throw new EngineException("Mismatch between header:name and header:value parameters");
        }
        headerNames=new string[nameCount];
        this.headerValues=new string[valueCount];
        int index=0;
        for(; index < nameCount; index++) {
          string headerName=properties.GetInputAt("header:name",index);
          string headerValue=properties.GetInputAt("header:value",index);
          headerNames[index]=headerName;
          this.headerValues[index]=headerValue;
          headers.Put(headerName,headerValue);
        }
      }
      string timeoutValue=properties.GetInput("timeout");
      // An empty timeout input keeps the default of 60.
      if(!(rgo150k.ValueHelpers.IsEmpty(timeoutValue))) {
        timeout=rgo150k.ValueHelpers.GetIntInput(properties,"timeout","http");
      }
      proxyServer=properties.GetInput("proxy_server");
      proxyAuto=properties.GetInput("proxy_auto");
      // An empty value becomes "false"; any other value is lowercased, so "TRUE" matches the
      // "true" check below.
      if(rgo150k.ValueHelpers.IsEmpty(proxyAuto)) {
        proxyAuto="false";
      }
      else {
        proxyAuto=proxyAuto.ToLower();
      }
      // The proxy details are read only for an explicit proxy; with automatic proxy or no server,
      // proxyPort stays -1 and the other proxy fields stay at their defaults.
      if(!(rgo150k.ValueHelpers.IsEmpty(proxyServer)) && !(proxyAuto.Equals("true"))) {
        proxyPort=rgo150k.ValueHelpers.GetIntInput(properties,"proxy_port","http");
        proxyUser=properties.GetInput("proxy_user");
        proxyPassword=properties.GetInput("proxy_password");
        proxyAuthToken=properties.GetInput("proxy_authtoken");
        this.proxyAuthScheme=properties.GetInput("");
        string sslType=properties.GetInput("proxy_ssltype");
        if(sslType != null) {
          proxySslType=sslType;
        }
      }
      string firewall=properties.GetInput("firewall_server");
      // The server value is stored even when it is empty; the port, user, password and type are
      // read only when a server is given.
      SetFirewallServer(firewall);
      if(!(rgo150k.ValueHelpers.IsEmpty(firewall))) {
        this.SetFirewallPort(rgo150k.ValueHelpers.GetIntInput(properties,"firewall_port","http"));
        SetFirewallUser(properties.GetInput("firewall_user"));
        this.SetFirewallPassword(properties.GetInput("firewall_password"));
        SetFirewallType(properties.GetInput("firewall_type"));
      }
      method=properties.GetInput("method");
      string redirects=properties.GetInput("followredirects");
      // A missing followredirects input means true, and ToBool also falls back to true.
      if(rgo150k.ValueHelpers.IsEmpty(redirects)) {
        followRedirects=true;
      }
      else {
        followRedirects=rgo150k.ValueHelpers.ToBool(properties.GetInput("followredirects"),true);
      }
      this.ifModifiedSince=properties.GetInput("ifmodifiedsince");
      contentType=properties.GetInput("contenttype");
      // An empty data input leaves postData unchanged; see SetPostData.
      SetPostData(properties.GetInput("data"));
      SetHttpVersion(properties.GetInput(""));
      // An empty enctype input falls back to "URL".
      this.encodingType=properties.GetInput("enctype");
      if(rgo150k.ValueHelpers.IsEmpty(this.encodingType)) {
        this.encodingType="URL";
      }
      string refererValue=properties.GetInput("referer");
      // referer and charset are overwritten only by non-empty inputs, so they otherwise keep null
      // and "utf-8".
      if(!(rgo150k.ValueHelpers.IsEmpty(refererValue))) {
        referer=refererValue;
      }
      string charsetValue=properties.GetInput("charset");
      if(!(rgo150k.ValueHelpers.IsEmpty(charsetValue))) {
        charset=charsetValue;
      }
      // The log file, verbosity and connection id are read only when a verbosity input is present;
      // otherwise logFile and connectionId stay null and verbosity stays 1.
      if(!(rgo150k.ValueHelpers.IsEmpty(properties.GetInput("verbosity")))) {
        logFile=properties.GetInput("logfile");
        verbosity=rgo150k.ValueHelpers.ToIntOrDefault(properties.GetInput("verbosity"),1);
        connectionId=properties.GetInput("connectionid");
      }
      useManagedSecurityApi=rgo150k.ValueHelpers.ToBool(properties.GetInput("UseManagedSecurityAPI"),false);
      return;
    }
    
    public void AddFormField(string name,string value) {
      this.formFields.Put(name,value);
      return;
    }
    
    public void SetHandler(ITransportHandler value) {
      handler=value;
      return;
    }
    
    public void AddHeader(string name,string value) {
      headers.Put(name,value);
      return;
    }
    
    /// <summary>
    /// Each verb method follows the same steps: set method (and url in the overloads), call
    /// SendRequest, then return the subclass's response text. The overloads without a url reuse the
    /// current one.
    /// </summary>
    public string Get() {
      method="get";
      SendRequest();
      return GetResponseText();
    }
    
    public string Get(string requestUrl) {
      url=requestUrl;
      method="get";
      SendRequest();
      return GetResponseText();
    }
    
    public string Post() {
      method="post";
      SendRequest();
      return GetResponseText();
    }
    
    public string Post(string requestUrl) {
      url=requestUrl;
      method="post";
      SendRequest();
      return GetResponseText();
    }
    
    public string Put() {
      method="put";
      SendRequest();
      return GetResponseText();
    }
    
    public string Put(string requestUrl) {
      url=requestUrl;
      method="put";
      SendRequest();
      return GetResponseText();
    }
    
    public string Delete() {
      method="delete";
      SendRequest();
      return GetResponseText();
    }
    
    public string Delete(string requestUrl) {
      url=requestUrl;
      method="delete";
      SendRequest();
      return GetResponseText();
    }
    
    public string Head() {
      method="head";
      SendRequest();
      return GetResponseText();
    }
    
    public string Head(string requestUrl) {
      url=requestUrl;
      method="head";
      SendRequest();
      return GetResponseText();
    }
    
    /// <summary>
    /// Sends with whatever method is already set, whether it came from the "method" input or from
    /// an earlier verb call.
    /// </summary>
    public string Send() {
      SendRequest();
      return GetResponseText();
    }
    
    public string Upload(string requestUrl) {
      url=requestUrl;
      // "upload" is not an HTTP verb; the subclass's SendRequest decides what it means.
      method="upload";
      SendRequest();
      return GetResponseText();
    }
    
    /// <summary>
    /// Clears only the request payload state: headers, the header arrays, cookies, post data and
    /// form fields. The url, credentials, proxy and firewall settings and the last response are
    /// kept.
    /// </summary>
    public void Reset() {
      headers=new NameValueTable();
      headerNames=null;
      this.headerValues=null;
      this.cookies=new NameValueTable();
      postData=null;
      this.formFields=new NameValueTable();
      return;
    }
    
    /// <summary>
    /// Returns the table itself, so the caller sees the same table the subclass fills.
    /// </summary>
    public NameValueTable GetResponseHeaders() {
      return responseHeaders;
    }
    
    public NameValueTable GetResponseCookies() {
      return responseCookies;
    }
    
    public string GetResponseCode() {
      return responseCode;
    }
    
    public string GetResponseDescription() {
      return responseDescription;
    }
    
    public string GetHttpVersion() {
      return httpVersion;
    }
    
    /// <summary>
    /// null gives "1.1", "1.0" or "1" gives "1.0", "1.1" stays "1.1", and anything else, such as
    /// "2", throws EngineException.
    /// </summary>
    public void SetHttpVersion(string version) {
      if(version == null) {
        httpVersion="1.1";
      }
      else {
        if(version.Equals("1.0") || version.Equals("1")) {
          httpVersion="1.0";
        }
        else {
          if(version.Equals("1.1")) {
            httpVersion="1.1";
          }
          else {
            throw new EngineException("Unknown HTTP Protocol version: " + version);
          }
        }
      }
      return;
    }
    
    // The url used in the request
    public string GetUrl() {
      return url;
    }
    
    public void SetUrl(string value) {
      url=value;
      return;
    }
    
    public void SetHeaders(NameValueTable value) {
      // Replaces only the table; headerNames and headerValues keep the pairs read by Initialize.
      headers=value;
      return;
    }
    
    public NameValueTable GetHeaders() {
      return headers;
    }
    
    // Gets the user to use when authenticating the request
    public string GetUser() {
      return user;
    }
    
    public void SetUser(string value) {
      user=value;
      return;
    }
    
    // Get the password used in the authentication
    public string GetPassword() {
      return password;
    }
    
    public void SetPassword(string value) {
      password=value;
      return;
    }
    
    public string GetAuthScheme() {
      return authScheme;
    }
    
    public void SetAuthScheme(string value) {
      authScheme=value;
      return;
    }
    
    // Gets the server of the proxy
    public string GetProxyServer() {
      return proxyServer;
    }
    
    public void SetProxyServer(string value) {
      proxyServer=value;
      return;
    }
    
    public void SetProxyPort(int value) {
      proxyPort=value;
      return;
    }
    
    // Gets the port of the proxy
    public int GetProxyPort() {
      return proxyPort;
    }
    
    public void SetProxyUser(string value) {
      proxyUser=value;
      return;
    }
    
    // Gets the user of the proxy for the authentication
    public string GetProxyUser() {
      return proxyUser;
    }
    
    public void SetProxyPassword(string value) {
      proxyPassword=value;
      return;
    }
    
    // Gets the password of the proxy for the authentication
    public string GetProxyPassword() {
      return proxyPassword;
    }
    
    public void SetProxyAuthScheme(string value) {
      proxyAuthScheme=value;
      return;
    }
    
    public string GetProxyAuthScheme() {
      return proxyAuthScheme;
    }
    
    public void SetProxyAuthToken(string value) {
      proxyAuthToken=value;
      return;
    }
    
    public string GetProxyAuthToken() {
      return proxyAuthToken;
    }
    
    public void SetProxySslType(string value) {
      proxySslType=value;
      return;
    }
    
    public string GetProxySslType() {
      return proxySslType;
    }
    
    public void SetFirewallServer(string value) {
      firewallServer=value;
      return;
    }
    
    // Gets the server of the firewall
    public string GetFirewallServer() {
      return firewallServer;
    }
    
    public void SetFirewallPort(int value) {
      firewallPort=value;
      return;
    }
    
    // Gets the port of the firewall
    public int GetFirewallPort() {
      return firewallPort;
    }
    
    public void SetFirewallUser(string value) {
      firewallUser=value;
      return;
    }
    
    // Gets the user of the firewall for the authentication
    public string GetFirewallUser() {
      return firewallUser;
    }
    
    public void SetFirewallPassword(string value) {
      firewallPassword=value;
      return;
    }
    
    // Gets the password of the firewall for the authentication
    public string GetFirewallPassword() {
      return firewallPassword;
    }
    
    public string GetFirewallType() {
      return firewallType;
    }
    
    public void SetFirewallType(string value) {
      firewallType=value;
      return;
    }
    
    public NameValueTable GetCookies() {
      return this.cookies;
    }
    
    public void SetCookies(NameValueTable value) {
      this.cookies=value;
      return;
    }
    
    public void AddCookie(string name,string value) {
      this.cookies.Put(name,value);
      return;
    }
    
    public int GetTimeout() {
      return timeout;
    }
    
    public void SetTimeout(int value) {
      timeout=value;
      return;
    }
    
    public string GetContentType() {
      return contentType;
    }
    
    public void SetContentType(string value) {
      contentType=value;
      return;
    }
    
    public string GetPostData() {
      return postData;
    }
    
    public void SetData(string value) {
      SetPostData(value);
      return;
    }
    
    public string GetEncodedPostData() {
      string result;
      // && binds tighter than ||, so postData is returned when it is non-empty or when there are
      // no form fields (then it may be null or ""). Only when postData is empty and form fields
      // exist is the query string built, for example "name=x&age=3".
      if((postData != null) && !(postData.Equals("")) || this.formFields.Size() <= 0) {
        result=postData;
      }
      else {
        result=BuildQueryString(this.formFields);
      }
      return result;
    }
    
    //Set the urlencoded data for the POST request
    public void SetPostData(string value) {
      // An empty or null value leaves the previous postData in place instead of clearing it.
      if(!(rgo150k.ValueHelpers.IsEmpty(value))) {
        if(value.StartsWith("file://")) {
          postData=rgo150k.ValueHelpers.ReadFile(StringHelpers.Rest(value,"file://".Length));
        }
        else {
          postData=value;
        }
      }
    }
    
    public void SetIfModifiedSince(string value) {
      this.ifModifiedSince=value;
      return;
    }
    
    public string GetIfModifiedSince() {
      return this.ifModifiedSince;
    }
    
    public bool GetFollowRedirects() {
      return followRedirects;
    }
    
    public void SetFollowRedirects(bool value) {
      followRedirects=value;
      return;
    }
    
    public string GetReferer() {
      return referer;
    }
    
    public void SetReferer(string value) {
      referer=value;
      return;
    }
    
    /// <summary>
    /// These abstract response accessors are expected to be read after SendRequest has run in the
    /// subclass.
    /// </summary>
    public abstract string GetResponseHeadersText();
    
    public abstract string GetResponseContentType();
    
    public abstract int GetStatusCodeValue();
    
    public abstract string GetStatusText();
    
    public abstract string GetResponseText();
    
    public abstract byte[] GetResponseBytes();
    
    /// <summary>
    /// Lets callers set a named option that the subclass interprets.
    /// </summary>
    public abstract void SetProperty(string name,string value);
    
    public abstract Stream GetResponseStream();
  }
}
