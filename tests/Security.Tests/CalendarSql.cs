using System;
using System.Collections.Generic;
using System.Data;
using System.Data.CData.GoogleApps;
using System.Reflection;
using rgo150k;

namespace Security.Tests
{
	/// <summary>
	/// Runs one SQL statement on the calendar and contact group tables through GoogleAppsDataReader,
	/// in the context the command builds behind its licence check, against the shared stand-in
	/// server; the values are the parameters @p0, @p1, …
	/// </summary>
	internal static class CalendarSql
	{
		public static List<Dictionary<string, string>> Run(string sql, params string[] values)
		{
			var unused = DriveServer.Server;
			var cmd = new GoogleAppsCommand(sql, new GoogleAppsConnection("OAuth Access Token=" + DriveServer.Token));
			for (int i = 0; i < values.Length; i++)
			{
				cmd.Parameters.Add(new GoogleAppsParameter("@p" + i, values[i]));
			}
			var context = new vY { abx = cmd.commandObj, aby = cmd.Connection.a, abz = Xn.A(cmd.CommandType), q = Xn.n(CommandBehavior.Default) };
			context.N((List<XE>)typeof(GoogleAppsCommand).GetMethod("DeriveParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cmd, null));
			var rows = new List<Dictionary<string, string>>();
			using (var reader = new GoogleAppsDataReader(Ak.e(sql), context))
			{
				while (reader.Read())
				{
					var row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					for (int i = 0; i < reader.FieldCount; i++)
					{
						row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetString(i);
					}
					rows.Add(row);
				}
			}
			return rows;
		}
	}
}
