using System;

namespace rqo150v
{
	/// <summary>
	/// The language service as the search operation names it.
	/// </summary>
	internal class SearchLanguageService : ScriptLanguageService
	{
		public SearchLanguageService(SharedItems items) : base(items)
		{
		}
	}
}
