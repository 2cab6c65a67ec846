using System;
using System.Data.CData.GoogleApps;

namespace GoogleApps
{
	/// <summary>
	/// Opens a connection with the connection string given first and runs the command text given
	/// second, printing each row as name=value lines (rows separated by a blank line) or the error.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: GoogleApps.exe CONNECTION_STRING COMMAND_TEXT");
				return 2;
			}
			try
			{
				using (GoogleAppsConnection connection = new GoogleAppsConnection(args[0]))
				using (GoogleAppsCommand command = new GoogleAppsCommand(args[1], connection))
				{
					connection.Open();
					using (GoogleAppsDataReader reader = command.ExecuteReader())
					{
						bool first = true;
						while (reader.Read())
						{
							if (!first)
							{
								Console.WriteLine();
							}
							first = false;
							for (int i = 0; i < reader.FieldCount; i++)
							{
								Console.WriteLine(reader.GetName(i) + "=" + Convert.ToString(reader.GetValue(i)));
							}
						}
					}
				}
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
		}
	}
}
