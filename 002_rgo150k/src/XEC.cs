using System;

namespace rgo150k {
  /// <summary>
  /// Message source for this module; its singleton G is what d() passes to lY.L when building
  /// errors.
  /// </summary>
  class XEC : vk {
    public static XEC G = new XEC();
    private YJ<string, string> translations = null;

    protected internal XEC() {
      translations = new YJ<string, string>();
      translations.J("You must supply the OAuthAccessToken.", "OAuthAccessTokenを提供する必要があります。");
      translations.J("You must specify either the LocalFile path or FileData.", "LocalFileパスまたはFileDataのいずれかを指定する必要があります。");
    }

    /// <summary>
    /// Returns the Japanese text only when the language matches lY.bdg and the English text has an
    /// entry; otherwise the input text comes back unchanged.
    /// </summary>
    public string w(string language, string text) {
      string message = text;
      if (language.Equals(lY.bdg)) {
        string translated = translations.g(text);
        if (translated != null) {
          message = translated;
        }
      }
      return message;
    }

    public new static rb d(string title, string text, params object[] args) {
      return lY.L(XEC.G, title, text, args);
    }
  }
}
