using System.Globalization;

namespace rgo150k
{
	/// <summary>
	/// Builds errors from a message source: the text is put in the current UI language when the
	/// source has it, then formatted with the arguments.
	/// </summary>
	internal static class ErrorBuilder
	{
		public static string TranslatedLanguage = "ja";

		public static OperationException Create(IMessageSource source, string title, string text, params object[] args)
		{
			string message = text;
			if (source != null)
			{
				message = source.Translate(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, text);
			}
			if (args != null && args.Length > 0)
			{
				message = string.Format(CultureInfo.CurrentCulture, message, args);
			}
			return new OperationException(title, message);
		}
	}
}
