/*
 * Keeps the connection settings of a Google data provider in two views at once: typed properties
 * backed by private fields, and string entries in the base connection-string dictionary. Keys that
 * arrive through the indexer or a parsed connection string have their whitespace stripped.
 * TrySetValue then matches them case-insensitively and routes them to a property setter, whose
 * SetValue call writes the string form back under the spaced display name. TryGetValue reads the
 * typed fields, and Clear and Remove reset them to their defaults. A few extra keys named in
 * provider configuration are kept apart in UndocumentedProperties.
 */
namespace System.Data.CData.GoogleApps {

    /// <summary>
    /// Builder for one connection string, with 36 documented settings. Each setting has a private
    /// field and a public property whose attributes drive a property grid. DefaultProperty makes
    /// the grid select OAuthAccessToken first.
    /// </summary>
    [System.ComponentModel.DefaultProperty ("OAuthAccessToken")]
    [System.ComponentModel.TypeConverter(typeof(GoogleAppsConnectionStringBuilderPropertySorter))]
    public class GoogleAppsConnectionStringBuilder : System.Data.Common.DbConnectionStringBuilder {
        /// <summary>
        /// Each backing field holds the typed current value of its setting. A field starts from the
        /// value Clear assigns, not from the DefaultValue attribute, though the two agree for every
        /// setting. Bool settings keep a real bool here while the base dictionary keeps the text
        /// "True" or "False".
        /// </summary>
        private bool _AutoCache;
        private string _CacheConnection;
        private string _CacheLocation;
        private bool _CacheMetadata;
        private string _CacheProvider;
        private string _Email;
        private string _FirewallPassword;
        private string _FirewallPort;
        private string _FirewallServer;
        private string _FirewallType;
        private string _FirewallUser;
        private bool _InitiateOAuth;
        private string _KeepAlive;
        private string _Location;
        private string _Logfile;
        private string _OAuthAccessToken;
        private string _OAuthClientId;
        private string _OAuthClientSecret;
        private string _OAuthSettingsLocation;
        private bool _Offline;
        private string _Other;
        private string _ProxyAuthScheme;
        private bool _ProxyAutoDetect;
        private string _ProxyPassword;
        private string _ProxyPort;
        private string _ProxyServer;
        private string _ProxySSLType;
        private string _ProxyUser;
        private string _PseudoColumns;
        private string _QueryCache;
        private bool _Readonly;
        private string _RTK;
        private string _SSLCert;
        private string _Tables;
        private string _Timeout;
        private string _Verbosity;
        /// <summary>
        /// Holds values for extra keys that TrySetValue accepts, keyed by lowercased,
        /// whitespace-free name. It stays null until first use, and Clear sets it back to null, so
        /// a Clear or a reparse drops these values. They are not written into the base dictionary,
        /// so they do not appear in ConnectionString.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _undocumentedProperties;
        /// <summary>
        /// Cached list of extra key names accepted beyond the documented settings. It is built once
        /// per instance on first use and survives Clear.
        /// </summary>
        private System.Collections.Generic.List<string> _providerUndocumentedPropertyList;
      /// <summary>
      /// Chains to the string constructor with an empty string, which the ConnectionString setter
      /// replaces with the default string. A new builder therefore starts as "Offline=False".
      /// </summary>
      public GoogleAppsConnectionStringBuilder () : this("") {
      }
      /// <summary>
      /// Filled lazily by Keys and reused afterwards. It holds only the display names of the
      /// documented settings.
      /// </summary>
      private System.Collections.ObjectModel.ReadOnlyCollection<string> _validKeyWords = null;
      /// <summary>
      /// All key matching in this class goes through this ordinal, case-insensitive comparer, so
      /// "OFFLINE" and "offline" hit the same setting. Field initializers run before the
      /// constructor body, so the comparer is ready when the constructor parses its argument.
      /// </summary>
      private StringComparer _comparer = StringComparer.OrdinalIgnoreCase;
      /// <summary>
      /// Runs Clear first so every field holds its default before parsing. Keys absent from
      /// connString keep those defaults, and a null or empty argument yields the default connection
      /// string.
      /// </summary>
      public GoogleAppsConnectionStringBuilder (string connString) {
          this.Clear ();
          this.ConnectionString = connString;// this parses the argument
      }
      /// <summary>
      /// This property has no override modifier, so it hides the non-virtual base property rather
      /// than overriding it. The empty-to-default substitution only happens when the builder is
      /// used through this type, not through a DbConnectionStringBuilder reference.
      /// </summary>
      public string ConnectionString {
          get {
            return base.ConnectionString;
          }
         // The base setter parses the text, calls the virtual Clear and assigns each pair through
         // the indexer overridden below, so every key reaches TrySetValue and lands in a typed
         // field. For example, "autocache=true" sets AutoCache to true and stores "Auto
         // Cache=True". An unknown key ends in the ArgumentException built by InvalidKeyword.
         set {
             // Null and empty both fall back to the default string instead of producing an empty
             // builder, so even an empty assignment leaves an explicit Offline entry.
             if (string.IsNullOrEmpty(value)) {
               base.ConnectionString = this.GetDefaultConnectionString ();
             } else {
               base.ConnectionString = value;
             }
          }
      }
      /// <summary>
      /// Reads the Offline field as it stands when called, so the default depends on earlier state.
      /// Right after Clear it is "Offline=False", but with Offline set to true it is
      /// "Offline=True", which is what assigning an empty ConnectionString would then store. A bool
      /// formats as "True" or "False".
      /// </summary>
      public string GetDefaultConnectionString () {
           return string.Format("Offline={0}", Offline);
      }
      /// <summary>
      /// Every setting follows this pattern: the setter stores the typed value in its field, then
      /// mirrors its string form into the base dictionary under the display name. ConnectionString
      /// output therefore uses spaced names such as "Auto Cache=True". RefreshProperties.All makes
      /// a property grid re-read all properties after a change.
      /// </summary>
      [System.ComponentModel.Description("The AutoCache property controls automatic caching of data.")]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.DisplayName("Auto Cache")]
      public bool AutoCache {
        get { return _AutoCache; }
        set { _AutoCache = value; SetValue("Auto Cache", value); }
      }
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("Cache Connection")]
      [System.ComponentModel.Description("The connection string for the cache database.")]
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.DefaultValue("")]
      public string CacheConnection {
        get { return _CacheConnection; }
        set { _CacheConnection = value; SetValue("Cache Connection", value); }
      }
      [System.ComponentModel.DisplayName("Cache Location")]
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Description("Specifies the path to the cache when caching to a file.")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string CacheLocation {
        get { return _CacheLocation; }
        set { _CacheLocation = value; SetValue("Cache Location", value); }
      }
      /// <summary>
      /// Bool settings are converted by Convert.ToString in SetValue. Setting true stores "Cache
      /// Metadata=True", and TryGetValue still returns a boxed bool.
      /// </summary>
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.DisplayName("Cache Metadata")]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.Description("Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set.")]
      public bool CacheMetadata {
        get { return _CacheMetadata; }
        set { _CacheMetadata = value; SetValue("Cache Metadata", value); }
      }
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.Description("The name of the provider to be used to cache data.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.DisplayName("Cache Provider")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string CacheProvider {
        get { return _CacheProvider; }
        set { _CacheProvider = value; SetValue("Cache Provider", value); }
      }
      /// <summary>
      /// For string settings, assigning null leaves the field null while SetValue stores an empty
      /// entry, because Convert.ToString turns a null object into an empty string.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Authentication")]
      [System.ComponentModel.DisplayName("Email")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Description("The email address of the Google account.")]
      [MyBrowsable]
      public string Email {
        get { return _Email; }
        set { _Email = value; SetValue("Email", value); }
      }
      /// <summary>
      /// PasswordPropertyText asks a property grid to mask the value. The value is still stored as
      /// plain text in the dictionary and in ConnectionString.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.PasswordPropertyText(true)]
      [System.ComponentModel.Description("A password, if authentication is required to connect through a firewall.")]
      [System.ComponentModel.Category("Firewall")]
      [System.ComponentModel.DisplayName("Firewall Password")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string FirewallPassword {
        get { return _FirewallPassword; }
        set { _FirewallPassword = value; SetValue("Firewall Password", value); }
      }
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("Firewall Port")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Firewall")]
      [System.ComponentModel.Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
      public string FirewallPort {
        get { return _FirewallPort; }
        set { _FirewallPort = value; SetValue("Firewall Port", value); }
      }
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
      [System.ComponentModel.Category("Firewall")]
      [System.ComponentModel.DisplayName("Firewall Server")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string FirewallServer {
        get { return _FirewallServer; }
        set { _FirewallServer = value; SetValue("Firewall Server", value); }
      }
      /// <summary>
      /// The CandidateValue list and converter describe the values a designer offers. The setter
      /// itself stores any string unchanged, and Clear and Remove restore "NONE".
      /// </summary>
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.TypeConverter(typeof(GoogleAppsConnectionStringBuilderConverter))]
      [CandidateValue("NONE,TUNNEL,SOCKS4,SOCKS5")]
      [System.ComponentModel.DefaultValue("NONE")]
      [System.ComponentModel.Description("The type of firewall to connect through.")]
      [System.ComponentModel.Category("Firewall")]
      [System.ComponentModel.DisplayName("Firewall Type")]
      public string FirewallType {
        get { return _FirewallType; }
        set { _FirewallType = value; SetValue("Firewall Type", value); }
      }
      [System.ComponentModel.Description("The user name to authenticate with the firewall.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Category("Firewall")]
      [System.ComponentModel.DisplayName("Firewall User")]
      public string FirewallUser {
        get { return _FirewallUser; }
        set { _FirewallUser = value; SetValue("Firewall User", value); }
      }
      /// <summary>
      /// Also appears in the default extra-key list, but TrySetValue matches the documented branch
      /// first, so the value lands in this field.
      /// </summary>
      [System.ComponentModel.Category("")]
      [System.ComponentModel.Description("This property sets whether the provider will initiate the process to obtain the OAuthAccessToken when it connects. If this property is set, the provider also automatically exchanges the refresh token for a new, valid OAuth access token.")]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.DisplayName("Initiate OAuth")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public bool InitiateOAuth {
        get { return _InitiateOAuth; }
        set { _InitiateOAuth = value; SetValue("Initiate OAuth", value); }
      }
      /// <summary>
      /// Kept as a string rather than a bool, with default "True". TrySetValue passes it through
      /// Convert.ToString, so any text, including "yes", is accepted here.
      /// </summary>
      [System.ComponentModel.Description("The IMAP connection should be kept alive when this value is true.")]
      [System.ComponentModel.DefaultValue("True")]
      [System.ComponentModel.DisplayName("Keep Alive")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Category("")]
      public string KeepAlive {
        get { return _KeepAlive; }
        set { _KeepAlive = value; SetValue("Keep Alive", value); }
      }
      /// <summary>
      /// The Editor attribute attaches a UITypeEditor for picking a path at design time. The stored
      /// value is still a plain string.
      /// </summary>
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("Location")]
      [System.ComponentModel.Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Schema")]
      [System.ComponentModel.Editor(typeof(FolderSelector), typeof(System.Drawing.Design.UITypeEditor))]
      public string Location {
        get { return _Location; }
        set { _Location = value; SetValue("Location", value); }
      }
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Logging")]
      [System.ComponentModel.DisplayName("Logfile")]
      [System.ComponentModel.Description("A path to the log file.")]
      [System.ComponentModel.Editor(typeof(FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string Logfile {
        get { return _Logfile; }
        set { _Logfile = value; SetValue("Logfile", value); }
      }
      [MyBrowsable]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("OAuth")]
      [System.ComponentModel.DisplayName("OAuth Access Token")]
      [System.ComponentModel.Description("The access token, required for OAuth authentication with Google.")]
      public string OAuthAccessToken {
        get { return _OAuthAccessToken; }
        set { _OAuthAccessToken = value; SetValue("OAuth Access Token", value); }
      }
      [MyBrowsable]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("OAuth Client Id")]
      [System.ComponentModel.Description("The client Id obtained during application registration.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("OAuth")]
      public string OAuthClientId {
        get { return _OAuthClientId; }
        set { _OAuthClientId = value; SetValue("OAuth Client Id", value); }
      }
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.DisplayName("OAuth Client Secret")]
      [System.ComponentModel.Category("OAuth")]
      [System.ComponentModel.Description("The client secret obtained during application registration.")]
      [MyBrowsable]
      public string OAuthClientSecret {
        get { return _OAuthClientSecret; }
        set { _OAuthClientSecret = value; SetValue("OAuth Client Secret", value); }
      }
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("OAuth Settings Location")]
      [System.ComponentModel.Category("")]
      [System.ComponentModel.Description("The location of the settings file where OAuth values are saved when InitiateOAuth is set to true.")]
      public string OAuthSettingsLocation {
        get { return _OAuthSettingsLocation; }
        set { _OAuthSettingsLocation = value; SetValue("OAuth Settings Location", value); }
      }
      /// <summary>
      /// The only setting read by GetDefaultConnectionString, so its current value decides what an
      /// empty ConnectionString assignment produces.
      /// </summary>
      [System.ComponentModel.DisplayName("Offline")]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.Description("Use offline mode to get the data from the cache instead of the live source.")]
      public bool Offline {
        get { return _Offline; }
        set { _Offline = value; SetValue("Offline", value); }
      }
      [System.ComponentModel.Category("")]
      [System.ComponentModel.Description("The other parameters necessary to connect to a data source, such as username and password, when applicable.")]
      [System.ComponentModel.DisplayName("Other")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string Other {
        get { return _Other; }
        set { _Other = value; SetValue("Other", value); }
      }
      /// <summary>
      /// As with FirewallType, the candidate list only guides the designer. Clear and Remove
      /// restore the empty string, not any of the listed values.
      /// </summary>
      [CandidateValue("BASIC,DIGEST,NONE,NEGOTIATE,NTLM,PROPRIETARY")]
      [System.ComponentModel.Description("The proxy server authorization scheme (default: BASIC).")]
      [System.ComponentModel.TypeConverter(typeof(GoogleAppsConnectionStringBuilderConverter))]
      [System.ComponentModel.DisplayName("Proxy Auth Scheme")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Proxy")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string ProxyAuthScheme {
        get { return _ProxyAuthScheme; }
        set { _ProxyAuthScheme = value; SetValue("Proxy Auth Scheme", value); }
      }
      /// <summary>
      /// The only bool setting whose default is true. Clear and Remove both restore true, matching
      /// the DefaultValue attribute.
      /// </summary>
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DefaultValue(true)]
      [System.ComponentModel.Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
      [System.ComponentModel.Category("Proxy")]
      [System.ComponentModel.DisplayName("Proxy Auto Detect")]
      public bool ProxyAutoDetect {
        get { return _ProxyAutoDetect; }
        set { _ProxyAutoDetect = value; SetValue("Proxy Auto Detect", value); }
      }
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.PasswordPropertyText(true)]
      [System.ComponentModel.Description("A password, if authenticating with a proxy server.")]
      [System.ComponentModel.Category("Proxy")]
      [System.ComponentModel.DisplayName("Proxy Password")]
      public string ProxyPassword {
        get { return _ProxyPassword; }
        set { _ProxyPassword = value; SetValue("Proxy Password", value); }
      }
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("Proxy Port")]
      [System.ComponentModel.Category("Proxy")]
      [System.ComponentModel.Description("The TCP port for the proxy ProxyServer (default: 80).")]
      public string ProxyPort {
        get { return _ProxyPort; }
        set { _ProxyPort = value; SetValue("Proxy Port", value); }
      }
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Proxy")]
      [System.ComponentModel.DisplayName("Proxy Server")]
      public string ProxyServer {
        get { return _ProxyServer; }
        set { _ProxyServer = value; SetValue("Proxy Server", value); }
      }
      [System.ComponentModel.Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("Proxy SSL Type")]
      [System.ComponentModel.Category("Proxy")]
      [CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
      [System.ComponentModel.TypeConverter(typeof(GoogleAppsConnectionStringBuilderConverter))]
      [System.ComponentModel.DefaultValue("")]
      public string ProxySSLType {
        get { return _ProxySSLType; }
        set { _ProxySSLType = value; SetValue("Proxy SSL Type", value); }
      }
      [System.ComponentModel.DisplayName("Proxy User")]
      [System.ComponentModel.Description("A user name, if authentication is to be used for the proxy.")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Category("Proxy")]
      public string ProxyUser {
        get { return _ProxyUser; }
        set { _ProxyUser = value; SetValue("Proxy User", value); }
      }
      [System.ComponentModel.Category("")]
      [System.ComponentModel.Description("Indicates whether or not to include pseudo columns as columns to the table.")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DisplayName("Pseudo Columns")]
      [System.ComponentModel.DefaultValue("")]
      public string PseudoColumns {
        get { return _PseudoColumns; }
        set { _PseudoColumns = value; SetValue("Pseudo Columns", value); }
      }
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
      [System.ComponentModel.Category("Caching")]
      [System.ComponentModel.DisplayName("Query Cache")]
      public string QueryCache {
        get { return _QueryCache; }
        set { _QueryCache = value; SetValue("Query Cache", value); }
      }
      [System.ComponentModel.Description("You can use this property to enforce read-only access to Google from the provider.")]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.Category("")]
      [System.ComponentModel.DisplayName("Readonly")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public bool Readonly {
        get { return _Readonly; }
        set { _Readonly = value; SetValue("Readonly", value); }
      }
      [System.ComponentModel.Category("")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.DisplayName("RTK")]
      [System.ComponentModel.Description("The runtime key used for licensing.")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      public string RTK {
        get { return _RTK; }
        set { _RTK = value; SetValue("RTK", value); }
      }
      [System.ComponentModel.Category("")]
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.DisplayName("SSL Cert")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Description("The certificate to be accepted from the server when connecting using SSL.")]
      public string SSLCert {
        get { return _SSLCert; }
        set { _SSLCert = value; SetValue("SSL Cert", value); }
      }
      [System.ComponentModel.DefaultValue("")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
      [System.ComponentModel.Category("Schema")]
      [System.ComponentModel.DisplayName("Tables")]
      public string Tables {
        get { return _Tables; }
        set { _Tables = value; SetValue("Tables", value); }
      }
      /// <summary>
      /// Stored as text even when a number is assigned through the indexer. An int 30 becomes "30"
      /// and appears as "Timeout=30"; Clear restores "60".
      /// </summary>
      [System.ComponentModel.Description("The value in seconds until the timeout error is thrown, canceling the operation.")]
      [System.ComponentModel.DisplayName("Timeout")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.Category("")]
      [System.ComponentModel.DefaultValue("60")]
      public string Timeout {
        get { return _Timeout; }
        set { _Timeout = value; SetValue("Timeout", value); }
      }
      /// <summary>
      /// Text like Timeout. TrySetValue stores Convert.ToString of any value, so 2 becomes "2";
      /// Clear and Remove restore "1".
      /// </summary>
      [System.ComponentModel.DisplayName("Verbosity")]
      [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
      [System.ComponentModel.DefaultValue("1")]
      [System.ComponentModel.Category("Logging")]
      [System.ComponentModel.Description("The verbosity level that determines the amount of detail included in the log file.")]
      public string Verbosity {
        get { return _Verbosity; }
        set { _Verbosity = value; SetValue("Verbosity", value); }
      }
      /// <summary>
      /// Both directions go through the whitespace-stripping, case-insensitive matchers, so
      /// builder["Auto Cache"] and builder["autocache"] reach the same setting.
      /// </summary>
      public override object this[string key] {
        // Returns the typed value, so bool settings come back as a boxed bool rather than the
        // "True" text in the base dictionary. Extra keys held in UndocumentedProperties are not
        // looked up by TryGetValue, so reading one here throws even after it was set.
        get {
          object value;
          if(TryGetValue(key, out value)) {
            return value;
          } else {
            throw this.InvalidKeyword(key);
          }
        }
        // An unknown key throws ArgumentException. A bool setting given text other than a bool
        // word throws FormatException from Convert.ToBoolean before any state changes.
        set {
          if (!this.TrySetValue(key, value)) {
            throw this.InvalidKeyword(key);
          }
        }
      }
      /// <summary>
      /// Empties the base dictionary and resets every field to its default, but writes none of
      /// those defaults back. Right after Clear, the base ConnectionString is empty while the
      /// getters already report defaults such as Timeout "60". Extra-key values are dropped; the
      /// cached list of accepted extra names is kept.
      /// </summary>
      public override void Clear() {
        base.Clear();
        _AutoCache = false;
        _CacheConnection = "";
        _CacheLocation = "";
        _CacheMetadata = false;
        _CacheProvider = "";
        _Email = "";
        _FirewallPassword = "";
        _FirewallPort = "";
        _FirewallServer = "";
        _FirewallType = "NONE";
        _FirewallUser = "";
        _InitiateOAuth = false;
        _KeepAlive = "True";
        _Location = "";
        _Logfile = "";
        _OAuthAccessToken = "";
        _OAuthClientId = "";
        _OAuthClientSecret = "";
        _OAuthSettingsLocation = "";
        _Offline = false;
        _Other = "";
        _ProxyAuthScheme = "";
        _ProxyAutoDetect = true;
        _ProxyPassword = "";
        _ProxyPort = "";
        _ProxyServer = "";
        _ProxySSLType = "";
        _ProxyUser = "";
        _PseudoColumns = "";
        _QueryCache = "";
        _Readonly = false;
        _RTK = "";
        _SSLCert = "";
        _Tables = "";
        _Timeout = "60";
        _Verbosity = "1";
        _undocumentedProperties = null;
      }
      /// <summary>
      /// Builds the list once per instance and serves it from _validKeyWords afterwards. It holds
      /// the 36 display names in field order and excludes extra keys, so these are the names the
      /// base dictionary uses.
      /// </summary>
      public override System.Collections.ICollection Keys {
        get {
          // The list is created only on the first call; later calls return the same read-only
          // collection.
          if (_validKeyWords == null) {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add("Auto Cache");
            list.Add("Cache Connection");
            list.Add("Cache Location");
            list.Add("Cache Metadata");
            list.Add("Cache Provider");
            list.Add("Email");
            list.Add("Firewall Password");
            list.Add("Firewall Port");
            list.Add("Firewall Server");
            list.Add("Firewall Type");
            list.Add("Firewall User");
            list.Add("Initiate OAuth");
            list.Add("Keep Alive");
            list.Add("Location");
            list.Add("Logfile");
            list.Add("OAuth Access Token");
            list.Add("OAuth Client Id");
            list.Add("OAuth Client Secret");
            list.Add("OAuth Settings Location");
            list.Add("Offline");
            list.Add("Other");
            list.Add("Proxy Auth Scheme");
            list.Add("Proxy Auto Detect");
            list.Add("Proxy Password");
            list.Add("Proxy Port");
            list.Add("Proxy Server");
            list.Add("Proxy SSL Type");
            list.Add("Proxy User");
            list.Add("Pseudo Columns");
            list.Add("Query Cache");
            list.Add("Readonly");
            list.Add("RTK");
            list.Add("SSL Cert");
            list.Add("Tables");
            list.Add("Timeout");
            list.Add("Verbosity");
            // ToArray copies the names, so the read-only wrapper does not share the working list.
            _validKeyWords = new System.Collections.ObjectModel.ReadOnlyCollection<string>(list.ToArray());
          }
          return _validKeyWords;
        }
      }
      /// <summary>
      /// Unlike TryGetValue and TrySetValue, this compares the key with the spaced display names
      /// without stripping whitespace. Remove("auto cache") matches, but Remove("AutoCache")
      /// returns false. A field is reset only when base.Remove actually removed an entry, and extra
      /// keys in UndocumentedProperties are not handled here.
      /// </summary>
      public override bool Remove(string key) {
        // The && short-circuits, so base.Remove runs only for the matching name. If it finds no
        // entry, the remaining branches cannot match either, and the method returns false.
        if (_comparer.Compare(key, "Auto Cache") == 0 && base.Remove(key)) {
          _AutoCache = false;
          return true;
        } else if (_comparer.Compare(key, "Cache Connection") == 0 && base.Remove(key)) {
          _CacheConnection = "";
          return true;
        } else if (_comparer.Compare(key, "Cache Location") == 0 && base.Remove(key)) {
          _CacheLocation = "";
          return true;
        } else if (_comparer.Compare(key, "Cache Metadata") == 0 && base.Remove(key)) {
          _CacheMetadata = false;
          return true;
        } else if (_comparer.Compare(key, "Cache Provider") == 0 && base.Remove(key)) {
          _CacheProvider = "";
          return true;
        } else if (_comparer.Compare(key, "Email") == 0 && base.Remove(key)) {
          _Email = "";
          return true;
        } else if (_comparer.Compare(key, "Firewall Password") == 0 && base.Remove(key)) {
          _FirewallPassword = "";
          return true;
        } else if (_comparer.Compare(key, "Firewall Port") == 0 && base.Remove(key)) {
          _FirewallPort = "";
          return true;
        } else if (_comparer.Compare(key, "Firewall Server") == 0 && base.Remove(key)) {
          _FirewallServer = "";
          return true;
        } else if (_comparer.Compare(key, "Firewall Type") == 0 && base.Remove(key)) {
          // Non-empty defaults are restored for FirewallType, KeepAlive, ProxyAutoDetect, Timeout
          // and Verbosity, matching Clear. A removed setting therefore reads the same as on a
          // fresh builder.
          _FirewallType = "NONE";
          return true;
        } else if (_comparer.Compare(key, "Firewall User") == 0 && base.Remove(key)) {
          _FirewallUser = "";
          return true;
        } else if (_comparer.Compare(key, "Initiate OAuth") == 0 && base.Remove(key)) {
          _InitiateOAuth = false;
          return true;
        } else if (_comparer.Compare(key, "Keep Alive") == 0 && base.Remove(key)) {
          _KeepAlive = "True";
          return true;
        } else if (_comparer.Compare(key, "Location") == 0 && base.Remove(key)) {
          _Location = "";
          return true;
        } else if (_comparer.Compare(key, "Logfile") == 0 && base.Remove(key)) {
          _Logfile = "";
          return true;
        } else if (_comparer.Compare(key, "OAuth Access Token") == 0 && base.Remove(key)) {
          _OAuthAccessToken = "";
          return true;
        } else if (_comparer.Compare(key, "OAuth Client Id") == 0 && base.Remove(key)) {
          _OAuthClientId = "";
          return true;
        } else if (_comparer.Compare(key, "OAuth Client Secret") == 0 && base.Remove(key)) {
          _OAuthClientSecret = "";
          return true;
        } else if (_comparer.Compare(key, "OAuth Settings Location") == 0 && base.Remove(key)) {
          _OAuthSettingsLocation = "";
          return true;
        } else if (_comparer.Compare(key, "Offline") == 0 && base.Remove(key)) {
          _Offline = false;
          return true;
        } else if (_comparer.Compare(key, "Other") == 0 && base.Remove(key)) {
          _Other = "";
          return true;
        } else if (_comparer.Compare(key, "Proxy Auth Scheme") == 0 && base.Remove(key)) {
          _ProxyAuthScheme = "";
          return true;
        } else if (_comparer.Compare(key, "Proxy Auto Detect") == 0 && base.Remove(key)) {
          _ProxyAutoDetect = true;
          return true;
        } else if (_comparer.Compare(key, "Proxy Password") == 0 && base.Remove(key)) {
          _ProxyPassword = "";
          return true;
        } else if (_comparer.Compare(key, "Proxy Port") == 0 && base.Remove(key)) {
          _ProxyPort = "";
          return true;
        } else if (_comparer.Compare(key, "Proxy Server") == 0 && base.Remove(key)) {
          _ProxyServer = "";
          return true;
        } else if (_comparer.Compare(key, "Proxy SSL Type") == 0 && base.Remove(key)) {
          _ProxySSLType = "";
          return true;
        } else if (_comparer.Compare(key, "Proxy User") == 0 && base.Remove(key)) {
          _ProxyUser = "";
          return true;
        } else if (_comparer.Compare(key, "Pseudo Columns") == 0 && base.Remove(key)) {
          _PseudoColumns = "";
          return true;
        } else if (_comparer.Compare(key, "Query Cache") == 0 && base.Remove(key)) {
          _QueryCache = "";
          return true;
        } else if (_comparer.Compare(key, "Readonly") == 0 && base.Remove(key)) {
          _Readonly = false;
          return true;
        } else if (_comparer.Compare(key, "RTK") == 0 && base.Remove(key)) {
          _RTK = "";
          return true;
        } else if (_comparer.Compare(key, "SSL Cert") == 0 && base.Remove(key)) {
          _SSLCert = "";
          return true;
        } else if (_comparer.Compare(key, "Tables") == 0 && base.Remove(key)) {
          _Tables = "";
          return true;
        } else if (_comparer.Compare(key, "Timeout") == 0 && base.Remove(key)) {
          _Timeout = "60";
          return true;
        } else if (_comparer.Compare(key, "Verbosity") == 0 && base.Remove(key)) {
          _Verbosity = "1";
          return true;
        } else {
          return false;
        }
      }
      /// <summary>
      /// Returns the exception instead of throwing it, so callers write throw
      /// this.InvalidKeyword(key). The message puts the rejected key in quotes.
      /// </summary>
      private Exception InvalidKeyword(string keyword) {
          return new ArgumentException(ProviderRuntime.Strings.Format("Keyword not supported: '{0}'", keyword));
      }
      /// <summary>
      /// Writes through the base indexer directly rather than this[key]. Going through the override
      /// would re-enter TrySetValue and call the same property setter again without end.
      /// Convert.ToString turns bools into "True" or "False" and a null value into an empty string.
      /// </summary>
      private void SetValue(string key, object value) {
          base[key] = System.Convert.ToString(value);
      }
      /// <summary>
      /// Reads from the typed properties, not from the base dictionary, so a setting reports its
      /// default even when no entry is stored. An unknown key returns false with value set to null.
      /// </summary>
      public override bool TryGetValue(string key, out object value) {
          // Removing all whitespace lets "Proxy  Server", "proxyserver" and "PROXY SERVER" all
          // resolve to ProxyServer. A null key makes Regex.Replace throw ArgumentNullException.
          key = System.Text.RegularExpressions.Regex.Replace(key, @"\s+", string.Empty);
          value = null;
          if (_comparer.Compare(key, "autocache") == 0) {
            value = AutoCache;
            return true;
          } else if (_comparer.Compare(key, "cacheconnection") == 0) {
            value = CacheConnection;
            return true;
          } else if (_comparer.Compare(key, "cachelocation") == 0) {
            value = CacheLocation;
            return true;
          } else if (_comparer.Compare(key, "cachemetadata") == 0) {
            value = CacheMetadata;
            return true;
          } else if (_comparer.Compare(key, "cacheprovider") == 0) {
            value = CacheProvider;
            return true;
          } else if (_comparer.Compare(key, "email") == 0) {
            value = Email;
            return true;
          } else if (_comparer.Compare(key, "firewallpassword") == 0) {
            value = FirewallPassword;
            return true;
          } else if (_comparer.Compare(key, "firewallport") == 0) {
            value = FirewallPort;
            return true;
          } else if (_comparer.Compare(key, "firewallserver") == 0) {
            value = FirewallServer;
            return true;
          } else if (_comparer.Compare(key, "firewalltype") == 0) {
            value = FirewallType;
            return true;
          } else if (_comparer.Compare(key, "firewalluser") == 0) {
            value = FirewallUser;
            return true;
          } else if (_comparer.Compare(key, "initiateoauth") == 0) {
            value = InitiateOAuth;
            return true;
          } else if (_comparer.Compare(key, "keepalive") == 0) {
            value = KeepAlive;
            return true;
          } else if (_comparer.Compare(key, "location") == 0) {
            value = Location;
            return true;
          } else if (_comparer.Compare(key, "logfile") == 0) {
            value = Logfile;
            return true;
          } else if (_comparer.Compare(key, "oauthaccesstoken") == 0) {
            value = OAuthAccessToken;
            return true;
          } else if (_comparer.Compare(key, "oauthclientid") == 0) {
            value = OAuthClientId;
            return true;
          } else if (_comparer.Compare(key, "oauthclientsecret") == 0) {
            value = OAuthClientSecret;
            return true;
          } else if (_comparer.Compare(key, "oauthsettingslocation") == 0) {
            value = OAuthSettingsLocation;
            return true;
          } else if (_comparer.Compare(key, "offline") == 0) {
            value = Offline;
            return true;
          } else if (_comparer.Compare(key, "other") == 0) {
            value = Other;
            return true;
          } else if (_comparer.Compare(key, "proxyauthscheme") == 0) {
            value = ProxyAuthScheme;
            return true;
          } else if (_comparer.Compare(key, "proxyautodetect") == 0) {
            value = ProxyAutoDetect;
            return true;
          } else if (_comparer.Compare(key, "proxypassword") == 0) {
            value = ProxyPassword;
            return true;
          } else if (_comparer.Compare(key, "proxyport") == 0) {
            value = ProxyPort;
            return true;
          } else if (_comparer.Compare(key, "proxyserver") == 0) {
            value = ProxyServer;
            return true;
          } else if (_comparer.Compare(key, "proxyssltype") == 0) {
            value = ProxySSLType;
            return true;
          } else if (_comparer.Compare(key, "proxyuser") == 0) {
            value = ProxyUser;
            return true;
          } else if (_comparer.Compare(key, "pseudocolumns") == 0) {
            value = PseudoColumns;
            return true;
          } else if (_comparer.Compare(key, "querycache") == 0) {
            value = QueryCache;
            return true;
          } else if (_comparer.Compare(key, "readonly") == 0) {
            value = Readonly;
            return true;
          } else if (_comparer.Compare(key, "rtk") == 0) {
            value = RTK;
            return true;
          } else if (_comparer.Compare(key, "sslcert") == 0) {
            value = SSLCert;
            return true;
          } else if (_comparer.Compare(key, "tables") == 0) {
            value = Tables;
            return true;
          } else if (_comparer.Compare(key, "timeout") == 0) {
            value = Timeout;
            return true;
          } else if (_comparer.Compare(key, "verbosity") == 0) {
            value = Verbosity;
            return true;
          } else {
            return false;
          }
      }
      /// <summary>
      /// Created on first access, so readers always get a dictionary even when no extra key was
      /// set. Entries come only from the last branch of TrySetValue.
      /// </summary>
      internal System.Collections.Generic.Dictionary<string, string> UndocumentedProperties
      {
        get
        {
          // Clear sets the field to null, so an empty dictionary is created again after each Clear
          // or reparse.
          if(_undocumentedProperties == null)
            _undocumentedProperties = new System.Collections.Generic.Dictionary<string, string>();
          return _undocumentedProperties;
        }
      }
      /// <summary>
      /// Built on first use from the default names plus any names in the provider configuration
      /// setting, then cached for this instance.
      /// </summary>
      private System.Collections.Generic.List<string> ProviderUndocumentedPropertyList
      {
        get
        {
          if(_providerUndocumentedPropertyList == null)
	        {
            // Starts from a fresh copy of the defaults, so configured names are added to them
            // rather than replacing them.
            _providerUndocumentedPropertyList = GetDefaultUndocumentedPropertyList();
            // The configured value is a comma-separated list of names. A missing or empty value
            // leaves only the five defaults.
            string reservedKeywords = ProviderRuntime.ProviderConfig.Instance.GetSetting("UndocumentedProperties");
            if (!string.IsNullOrEmpty(reservedKeywords))
            {
              foreach (string keyword in ProviderRuntime.StringUtil.Split(reservedKeywords, true, ","))
              {
                // Names are normalized the way TrySetValue treats incoming keys: lowercased with
                // whitespace removed. A configured "Max Rows" becomes "maxrows" and matches an
                // incoming "max rows".
                string lowerCaseKeyword = System.Text.RegularExpressions.Regex.Replace(keyword.ToLower(), @"\s+", string.Empty);
                _providerUndocumentedPropertyList.Add(lowerCaseKeyword);
              }
            }
          }
          return _providerUndocumentedPropertyList;
        }
      }
      /// <summary>
      /// The extra key names accepted before any configured ones are added. A new list is built on
      /// every call, so appending configured names to the cached copy does not change later
      /// results.
      /// </summary>
      private static System.Collections.Generic.List<string> GetDefaultUndocumentedPropertyList()
      {
        return new System.Collections.Generic.List<string>(new string[] {
					"culture",
					"ignoretypes",
					"maxprecision",
					"initiateoauth",
					"timeout"
				});
      }
      /// <summary>
      /// Matches the key case-insensitively against each documented setting and assigns through the
      /// matching property, so the base dictionary is updated too. Convert.ToBoolean accepts bools
      /// and "true"/"false" text in any case, turns null into false, and throws FormatException for
      /// text like "1" or "yes". Every other setting is stored as text.
      /// </summary>
      private bool TrySetValue(string key, object value) {
          // Same normalization as TryGetValue, so whitespace inside a key never affects which
          // setting it matches.
          key = System.Text.RegularExpressions.Regex.Replace(key, @"\s+", string.Empty);
          if (_comparer.Compare(key, "autocache") == 0) {
            this.AutoCache = System.Convert.ToBoolean(value);
            return true;
          } else if (_comparer.Compare(key, "cacheconnection") == 0) {
            this.CacheConnection = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "cachelocation") == 0) {
            this.CacheLocation = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "cachemetadata") == 0) {
            this.CacheMetadata = System.Convert.ToBoolean(value);
            return true;
          } else if (_comparer.Compare(key, "cacheprovider") == 0) {
            this.CacheProvider = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "email") == 0) {
            this.Email = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "firewallpassword") == 0) {
            this.FirewallPassword = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "firewallport") == 0) {
            this.FirewallPort = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "firewallserver") == 0) {
            this.FirewallServer = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "firewalltype") == 0) {
            this.FirewallType = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "firewalluser") == 0) {
            this.FirewallUser = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "initiateoauth") == 0) {
            this.InitiateOAuth = System.Convert.ToBoolean(value);
            return true;
          } else if (_comparer.Compare(key, "keepalive") == 0) {
            this.KeepAlive = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "location") == 0) {
            this.Location = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "logfile") == 0) {
            this.Logfile = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "oauthaccesstoken") == 0) {
            this.OAuthAccessToken = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "oauthclientid") == 0) {
            this.OAuthClientId = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "oauthclientsecret") == 0) {
            this.OAuthClientSecret = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "oauthsettingslocation") == 0) {
            this.OAuthSettingsLocation = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "offline") == 0) {
            this.Offline = System.Convert.ToBoolean(value);
            return true;
          } else if (_comparer.Compare(key, "other") == 0) {
            this.Other = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "proxyauthscheme") == 0) {
            this.ProxyAuthScheme = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "proxyautodetect") == 0) {
            this.ProxyAutoDetect = System.Convert.ToBoolean(value);
            return true;
          } else if (_comparer.Compare(key, "proxypassword") == 0) {
            this.ProxyPassword = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "proxyport") == 0) {
            this.ProxyPort = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "proxyserver") == 0) {
            this.ProxyServer = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "proxyssltype") == 0) {
            this.ProxySSLType = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "proxyuser") == 0) {
            this.ProxyUser = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "pseudocolumns") == 0) {
            this.PseudoColumns = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "querycache") == 0) {
            this.QueryCache = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "readonly") == 0) {
            this.Readonly = System.Convert.ToBoolean(value);
            return true;
          } else if (_comparer.Compare(key, "rtk") == 0) {
            this.RTK = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "sslcert") == 0) {
            this.SSLCert = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "tables") == 0) {
            this.Tables = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "timeout") == 0) {
            this.Timeout = System.Convert.ToString(value);
            return true;
          } else if (_comparer.Compare(key, "verbosity") == 0) {
            this.Verbosity = System.Convert.ToString(value);
            return true;
          } else if(ProviderUndocumentedPropertyList.Contains(key.ToLower())) {
            UndocumentedProperties[key.ToLower()] = System.Convert.ToString(value);
            return true;
          } else {
            return false;
          }
      }
    }
}
