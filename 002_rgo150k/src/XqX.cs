namespace rgo150k
{
	/// <summary>
	/// Pseudo-columns of the tables: inputs such as MaxResults or OrderBy that a statement gives in
	/// its WHERE clause but that are no fields of the rows.
	/// </summary>
	internal static class XqX
	{
		/// <summary>
		/// Moves the table's pseudo-columns out of the WHERE filters into the inputs, under the
		/// lower-case names the operations read, so the filters keep only the table's own columns.
		/// </summary>
		public static void D(ru request, SM input, string table, params string[] keys)
		{
			Hk languageService = (Hk)request.Ec("language.service");
			SM filters = languageService.Ek("_where");
			foreach (string key in keys)
			{
				string value = filters.kq(key);
				if (value != null)
				{
					input.kN(key, value);
					filters.kN(key, null);
				}
			}
		}
	}
}
