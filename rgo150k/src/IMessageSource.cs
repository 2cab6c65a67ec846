namespace rgo150k
{
	/// <summary>
	/// A module's message source: w gives the text of a message in the given language.
	/// </summary>
	internal interface IMessageSource
	{
		string Translate(string language, string text);
	}
}
