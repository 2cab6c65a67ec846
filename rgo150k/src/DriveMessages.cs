using System;

namespace rgo150k {
  /// <summary>
  /// Message source for this module; its singleton G is what d() passes to ErrorBuilder.Create when building
  /// errors.
  /// </summary>
  class DriveMessages : IMessageSource {
    public static DriveMessages Instance = new DriveMessages();
    private DefaultingMap<string, string> translations = null;

    protected internal DriveMessages() {
      translations = new DefaultingMap<string, string>();
      translations.Put("You must supply the OAuthAccessToken.", "OAuthAccessTokenを提供する必要があります。");
      translations.Put("You must specify either the LocalFile path or FileData.", "LocalFileパスまたはFileDataのいずれかを指定する必要があります。");
    }

    /// <summary>
    /// Returns the Japanese text only when the language matches ErrorBuilder.TranslatedLanguage and the English text has an
    /// entry; otherwise the input text comes back unchanged.
    /// </summary>
    public string Translate(string language, string text) {
      string message = text;
      if (language.Equals(ErrorBuilder.TranslatedLanguage)) {
        string translated = translations.Get(text);
        if (translated != null) {
          message = translated;
        }
      }
      return message;
    }

    public static OperationException Error(string title, string text, params object[] args) {
      return ErrorBuilder.Create(DriveMessages.Instance, title, text, args);
    }
  }
}
