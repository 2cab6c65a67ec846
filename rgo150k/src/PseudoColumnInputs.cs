namespace rgo150k
{
	/// <summary>
	/// Pseudo-columns of the tables: inputs such as MaxResults or OrderBy that a statement gives in
	/// its WHERE clause but that are no fields of the rows.
	/// </summary>
	internal static class PseudoColumnInputs
	{
		/// <summary>
		/// Moves the table's pseudo-columns out of the WHERE filters into the inputs, under the
		/// lower-case names the operations read, so the filters keep only the table's own columns.
		/// </summary>
		public static void MoveToInputs(ScriptItem request, AttributeMap input, string table, params string[] keys)
		{
			LanguageService languageService = (LanguageService)request.GetContext("language.service");
			AttributeMap filters = languageService.GetMap("_where");
			foreach (string key in keys)
			{
				string value = filters.Get(key);
				if (value != null)
				{
					input.Set(key, value);
					filters.Set(key, null);
				}
			}
		}
	}
}
