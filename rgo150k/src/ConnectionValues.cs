using System;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// Appends connection values to query.
  /// </summary>
  internal class ConnectionValues {

    /// <summary>
    /// Appends the connection string properties to the query.
    /// </summary>
    /// <param name="request">The language service object.</param>
    /// <param name="target">The AttributeMap to populate.</param>
    public static void Append(ScriptItem request, AttributeMap target) {
        
        // Each property is copied only when non-empty, so an empty connection property leaves any
        // same-named input already in the target.
        LanguageService languageService = (LanguageService)request.GetContext("language.service");
        AttributeMap connection = languageService.GetMap("_connection");
        
        if (!ValueHelpers.IsEmpty(connection.Get("Email"))) {
            target.Set("email", connection.Get("Email"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("KeepAlive"))) {
            // KeepAlive and IncludeMessage are upper-cased, so "true" becomes "TRUE".
            target.Set("keepalive", connection.Get("KeepAlive").ToUpper());
        }
        if (!ValueHelpers.IsEmpty(connection.Get("RecordToFile"))) {
            target.Set("recordtofile", connection.Get("RecordToFile"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("DeveloperToken"))) {
            target.Set("developertoken", connection.Get("DeveloperToken"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("ClientCustomerId"))) {
            target.Set("clientcustomerid", connection.Get("ClientCustomerId"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("APIVersion"))) {
            target.Set("apiversion", connection.Get("APIVersion"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("OAuthAccessToken"))) {
            // The OAuth properties are stored under different key names: authtoken, client_id,
            // client_secret and refreshtoken.
            target.Set("authtoken", connection.Get("OAuthAccessToken"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("OAuthClientId"))) {
            target.Set("client_id", connection.Get("OAuthClientId"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("OAuthClientSecret"))) {
            target.Set("client_secret", connection.Get("OAuthClientSecret"));
        }        
        if (!ValueHelpers.IsEmpty(connection.Get("OAuthRefreshToken"))) {
            target.Set("refreshtoken", connection.Get("OAuthRefreshToken"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("IncludeMessage"))) {
            target.Set("IncludeMessage", connection.Get("IncludeMessage").ToUpper());
        }
        if (!ValueHelpers.IsEmpty(connection.Get("InternalConfig"))) {
          target.Set("internalconfig", connection.Get("InternalConfig"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("CalendarId"))) {
          // IncludeMessage, CalendarId and DocumentId keep mixed-case keys, while the other keys
          // are lower-case.
          target.Set("CalendarId", connection.Get("CalendarId"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("DocumentId"))) {
          target.Set("DocumentId", connection.Get("DocumentId"));
        }
        if (!ValueHelpers.IsEmpty(connection.Get("UseManagedSecurityAPI"))) {
           target.Set("usemanagedsecurityapi", connection.Get("UseManagedSecurityAPI"));
        }
        // This runs after the explicit copies above and receives the same target.
        ValueHelpers.AddConnectionValues(target, connection);
    }
  }
}
