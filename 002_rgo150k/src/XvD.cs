using System;
using rgo150k;

namespace rgo150k {
  /// <summary>
  /// Appends connection values to query.
  /// </summary>
  internal class XvD {

    /// <summary>
    /// Appends the connection string properties to the query.
    /// </summary>
    /// <param name="request">The language service object.</param>
    /// <param name="target">The SM to populate.</param>
    public static void C(ru request, SM target) {
        
        Hk languageService = (Hk)request.Ec("language.service");
        SM connection = languageService.Ek("_connection");
        
        if (!lM.ml(connection.kq("Email"))) {
            target.kN("email", connection.kq("Email"));
        }
        if (!lM.ml(connection.kq("KeepAlive"))) {
            target.kN("keepalive", connection.kq("KeepAlive").ToUpper());
        }
        if (!lM.ml(connection.kq("RecordToFile"))) {
            target.kN("recordtofile", connection.kq("RecordToFile"));
        }
        if (!lM.ml(connection.kq("DeveloperToken"))) {
            target.kN("developertoken", connection.kq("DeveloperToken"));
        }
        if (!lM.ml(connection.kq("ClientCustomerId"))) {
            target.kN("clientcustomerid", connection.kq("ClientCustomerId"));
        }
        if (!lM.ml(connection.kq("APIVersion"))) {
            target.kN("apiversion", connection.kq("APIVersion"));
        }
        if (!lM.ml(connection.kq("OAuthAccessToken"))) {
            target.kN("authtoken", connection.kq("OAuthAccessToken"));
        }
        if (!lM.ml(connection.kq("OAuthClientId"))) {
            target.kN("client_id", connection.kq("OAuthClientId"));
        }
        if (!lM.ml(connection.kq("OAuthClientSecret"))) {
            target.kN("client_secret", connection.kq("OAuthClientSecret"));
        }        
        if (!lM.ml(connection.kq("OAuthRefreshToken"))) {
            target.kN("refreshtoken", connection.kq("OAuthRefreshToken"));
        }
        if (!lM.ml(connection.kq("IncludeMessage"))) {
            target.kN("IncludeMessage", connection.kq("IncludeMessage").ToUpper());
        }
        if (!lM.ml(connection.kq("InternalConfig"))) {
          target.kN("internalconfig", connection.kq("InternalConfig"));
        }
        if (!lM.ml(connection.kq("CalendarId"))) {
          target.kN("CalendarId", connection.kq("CalendarId"));
        }
        if (!lM.ml(connection.kq("DocumentId"))) {
          target.kN("DocumentId", connection.kq("DocumentId"));
        }
        if (!lM.ml(connection.kq("UseManagedSecurityAPI"))) {
           target.kN("usemanagedsecurityapi", connection.kq("UseManagedSecurityAPI"));
        }
        lM.ad(target, connection);
    }
  }
}
