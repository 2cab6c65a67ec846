using System;
namespace rgo150k {
  using System.IO;
  internal abstract class HttpTransportBase : XTI {
    protected internal ru settings;
    protected internal string url = null;
    protected internal Yq headers = new Yq();
    protected internal string[] headerNames = null;
    protected internal string[] headerValues = null;
    protected internal string[] internalConfig = null;
    protected internal string user = null;
    protected internal string password = null;
    protected internal string authScheme = "";
    protected internal string kerberosSpn = "";
    protected internal string kerberosRealm = "";
    protected internal string kerberosKdc = "";
    protected internal string proxyServer = null;
    protected internal string proxyAuto = "false";
    protected internal int proxyPort = -1;
    protected internal string proxyUser = null;
    protected internal string proxyPassword = null;
    protected internal string proxyAuthScheme = null;
    protected internal string proxyAuthToken = null;
    protected internal string proxySslType = "auto";
    protected internal string firewallServer = null;
    protected internal int firewallPort = -1;
    protected internal string firewallUser = null;
    protected internal string firewallPassword = null;
    protected internal string firewallType = null;
    protected internal Yq cookies = new Yq();
    protected internal int timeout = 60;
    protected internal string contentType = null;
    protected internal string postData = null;
    protected internal string ifModifiedSince = null;
    protected internal string method = null;
    protected internal string responseBody = null;
    protected internal byte[] requestData = null;
    protected internal bool followRedirects = true;
    protected internal Yq responseHeaders = new Yq();
    protected internal Yq responseCookies = new Yq();
    protected internal byte[] responseData = new byte[0];
    protected internal byte[] responseHeaderData = new byte[0];
    protected internal Yq formFields = new Yq();
    protected internal string uploadFile = null;
    protected internal byte[] uploadData = null;
    protected internal string httpVersion = "1.1";
    protected internal string encodingType = "URL";
    protected internal string recordToFile = null;
    protected internal bool autoDecode = true;
    protected internal string charset = "utf-8";
    protected internal string referer = null;
    protected internal string responseCode = "";
    protected internal string responseDescription = "";
    protected internal string location = null;
    protected internal XAZ handler = null;
    protected internal string logFile = null;
    protected internal int verbosity = 1;
    protected internal string connectionId = null;
    protected internal string logPrefix = null;
    protected internal bool useManagedSecurityApi = false;

    public HttpTransportBase() {
    }

    public HttpTransportBase(ru properties) {
      settings=properties;
      Initialize(properties);
      return;
    }
    
    // Constructs a string with (key,value) pairs formatted
    // similar to the way an HTTP Post is formatted.
    // e.g. field1=value&field2=value2
    protected internal string BuildQueryString(Yq fields) {
      Yf builder=new Yf();
      YO keys=fields.g();
      for(; keys.kG(); ) {
        string key=(string)keys.kU();
        if(builder.Y() > 0) {
          builder.kj("&");
        }
        builder.kj(key);
        builder.kj("=");
        builder.kj(rgo150k.lM.mC((string)fields.g(key)));
      }
      return builder.ToString();
    }
    
    protected internal abstract void SendRequest();
    
    protected internal void Initialize(ru properties) {
      settings=properties;
      url=properties.EU("url");
      if((url != null) && !(url.ToLower().StartsWith("http://")) && !(url.ToLower().StartsWith("https://"))) {
        throw XTu.g("HttpException","The url must begin with http:// or https://");
      }
      user=properties.EU("user");
      password=properties.EU("password");
      authScheme=properties.EU("");
      kerberosSpn=properties.EU("kerberosspn");
      kerberosRealm=properties.EU("kerberosrealm");
      this.kerberosKdc=properties.EU("kerberoskdc");
      string[] cookieKeys=settings.kk().kk("cookie:*");
      if(cookieKeys != null) {
        int index=0;
        for(; index < cookieKeys.Length; index++) {
          string cookieKey=cookieKeys[index];
          this.cookies.d(YY.Q(cookieKey,7),settings.EU(cookieKey));
        }
      }
      if(properties.ED("internalconfig") > 0) {
        int count=properties.kk().kE("internalconfig");
        internalConfig=new string[count];
        int index=0;
        for(; index < count; index++) {
          internalConfig[index]=properties.Eb("internalconfig",index);
        }
      }
      recordToFile=properties.EU("recordtofile");
      if(properties.ED("header:name") > 0) {
        int nameCount=properties.kk().kE("header:name");
        int valueCount=properties.ED("header:value");
        if(nameCount != valueCount) {
          throw new lp("Mismatch between header:name and header:value parameters");
        }
        headerNames=new string[nameCount];
        this.headerValues=new string[valueCount];
        int index=0;
        for(; index < nameCount; index++) {
          string headerName=properties.Eb("header:name",index);
          string headerValue=properties.Eb("header:value",index);
          headerNames[index]=headerName;
          this.headerValues[index]=headerValue;
          headers.d(headerName,headerValue);
        }
      }
      string timeoutValue=properties.EU("timeout");
      if(!(rgo150k.lM.ml(timeoutValue))) {
        timeout=rgo150k.lM.u(properties,"timeout","http");
      }
      proxyServer=properties.EU("proxy_server");
      proxyAuto=properties.EU("proxy_auto");
      if(rgo150k.lM.ml(proxyAuto)) {
        proxyAuto="false";
      }
      else {
        proxyAuto=proxyAuto.ToLower();
      }
      if(!(rgo150k.lM.ml(proxyServer)) && !(proxyAuto.Equals("true"))) {
        proxyPort=rgo150k.lM.u(properties,"proxy_port","http");
        proxyUser=properties.EU("proxy_user");
        proxyPassword=properties.EU("proxy_password");
        proxyAuthToken=properties.EU("proxy_authtoken");
        this.proxyAuthScheme=properties.EU("");
        string sslType=properties.EU("proxy_ssltype");
        if(sslType != null) {
          proxySslType=sslType;
        }
      }
      string firewall=properties.EU("firewall_server");
      SetFirewallServer(firewall);
      if(!(rgo150k.lM.ml(firewall))) {
        this.SetFirewallPort(rgo150k.lM.u(properties,"firewall_port","http"));
        SetFirewallUser(properties.EU("firewall_user"));
        this.SetFirewallPassword(properties.EU("firewall_password"));
        SetFirewallType(properties.EU("firewall_type"));
      }
      method=properties.EU("method");
      string redirects=properties.EU("followredirects");
      if(rgo150k.lM.ml(redirects)) {
        followRedirects=true;
      }
      else {
        followRedirects=rgo150k.lM.C(properties.EU("followredirects"),true);
      }
      this.ifModifiedSince=properties.EU("ifmodifiedsince");
      contentType=properties.EU("contenttype");
      SetPostData(properties.EU("data"));
      SetHttpVersion(properties.EU(""));
      this.encodingType=properties.EU("enctype");
      if(rgo150k.lM.ml(this.encodingType)) {
        this.encodingType="URL";
      }
      string refererValue=properties.EU("referer");
      if(!(rgo150k.lM.ml(refererValue))) {
        referer=refererValue;
      }
      string charsetValue=properties.EU("charset");
      if(!(rgo150k.lM.ml(charsetValue))) {
        charset=charsetValue;
      }
      if(!(rgo150k.lM.ml(properties.EU("verbosity")))) {
        logFile=properties.EU("logfile");
        verbosity=rgo150k.lM.L(properties.EU("verbosity"),1);
        connectionId=properties.EU("connectionid");
      }
      useManagedSecurityApi=rgo150k.lM.C(properties.EU("UseManagedSecurityAPI"),false);
      return;
    }
    
    public void AddFormField(string name,string value) {
      this.formFields.d(name,value);
      return;
    }
    
    public void SetHandler(XAZ value) {
      handler=value;
      return;
    }
    
    public void AddHeader(string name,string value) {
      headers.d(name,value);
      return;
    }
    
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
    
    public string Send() {
      SendRequest();
      return GetResponseText();
    }
    
    public string Upload(string requestUrl) {
      url=requestUrl;
      method="upload";
      SendRequest();
      return GetResponseText();
    }
    
    public void Reset() {
      headers=new Yq();
      headerNames=null;
      this.headerValues=null;
      this.cookies=new Yq();
      postData=null;
      this.formFields=new Yq();
      return;
    }
    
    public Yq GetResponseHeaders() {
      return responseHeaders;
    }
    
    public Yq GetResponseCookies() {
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
            throw new lp("Unknown HTTP Protocol version: " + version);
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
    
    public void SetHeaders(Yq value) {
      headers=value;
      return;
    }
    
    public Yq GetHeaders() {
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
    
    public Yq GetCookies() {
      return this.cookies;
    }
    
    public void SetCookies(Yq value) {
      this.cookies=value;
      return;
    }
    
    public void AddCookie(string name,string value) {
      this.cookies.d(name,value);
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
      if((postData != null) && !(postData.Equals("")) || this.formFields.L() <= 0) {
        result=postData;
      }
      else {
        result=BuildQueryString(this.formFields);
      }
      return result;
    }
    
    //Set the urlencoded data for the POST request
    public void SetPostData(string value) {
      if(!(rgo150k.lM.ml(value))) {
        if(value.StartsWith("file://")) {
          postData=rgo150k.lM.B(YY.Q(value,"file://".Length));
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
    
    public abstract string GetResponseHeadersText();
    
    public abstract string GetResponseContentType();
    
    public abstract int GetStatusCodeValue();
    
    public abstract string GetStatusText();
    
    public abstract string GetResponseText();
    
    public abstract byte[] GetResponseBytes();
    
    public abstract void SetProperty(string name,string value);
    
    public abstract Stream GetResponseStream();
  }
}
