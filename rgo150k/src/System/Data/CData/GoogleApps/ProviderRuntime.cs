using System;
using System.Collections.Generic;

namespace System.Data.CData.GoogleApps {
    /// <summary>
    /// The provider's runtime utilities: message formatting, provider settings and list splitting.
    /// </summary>
    internal static class ProviderRuntime {
        internal static class Strings {
            public static string Format(string format, params object[] args) {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args);
            }
        }
        /// <summary>
        /// Provider settings are the appSettings of the running program's configuration file.
        /// </summary>
        internal class ProviderConfig {
            public static readonly ProviderConfig Instance = new ProviderConfig();
            public string GetSetting(string name) {
                return System.Configuration.ConfigurationManager.AppSettings[name];
            }
        }
        internal static class StringUtil {
            public static IEnumerable<string> Split(string value, bool trim, string separator) {
                List<string> parts = new List<string>();
                foreach (string part in value.Split(new string[] { separator }, StringSplitOptions.None)) {
                    string item = trim ? part.Trim() : part;
                    if (item.Length > 0) parts.Add(item);
                }
                return parts;
            }
        }
    }
}
