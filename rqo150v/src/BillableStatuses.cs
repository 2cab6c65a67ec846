namespace rqo150v
{
	/// <summary>
	/// Billing statuses: 0 empty, 1 billable, 2 not billable, 3 billed.
	/// </summary>
	internal static class BillableStatuses
	{
		private static readonly string[] names = { "Empty", "Billable", "NotBillable", "HasBeenBilled" };

		/// <summary>
		/// The array index is the status code. Matching ignores case, and an unknown name throws
		/// with code 104.
		/// </summary>
		public static int Parse(string status)
		{
			for (int index = 0; index < names.Length; index++)
			{
				if (TextHelper.EqualsIgnoreCase(names[index], status))
				{
					return index;
				}
			}
			throw new RequestException(104, "Invalid value for BillableStatus: " + status);
		}

		public static string GetName(int status)
		{
			// An out-of-range code gives "" rather than throwing.
			return status >= 0 && status < names.Length ? names[status] : "";
		}
	}
}
