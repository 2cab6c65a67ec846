namespace rqo150v
{
	/// <summary>
	/// Billing statuses: 0 empty, 1 billable, 2 not billable, 3 billed.
	/// </summary>
	internal static class Fvy
	{
		private static readonly string[] names = { "Empty", "Billable", "NotBillable", "HasBeenBilled" };

		public static int U(string status)
		{
			for (int index = 0; index < names.Length; index++)
			{
				if (yDX.YN(names[index], status))
				{
					return index;
				}
			}
			throw new FHE(104, "Invalid value for BillableStatus: " + status);
		}

		public static string X(int status)
		{
			return status >= 0 && status < names.Length ? names[status] : "";
		}
	}
}
