using System;
using System.Collections.Generic;
using System.Data;
using System.Data.CData.GoogleApps;
using System.IO;
using System.Reflection;
using System.Text;
using GoogleServices;
using rgo150k;

namespace Security.Tests
{
	/// <summary>
	/// One stand-in Google server for all Drive tests, with DriveClient.BaseUrl pointed at it.
	/// </summary>
	internal static class DriveServer
	{
		public const string Token = "test-access-token";
		public const string Email = "user@example.com";

		private static readonly Lazy<GoogleServer> server = new Lazy<GoogleServer>(() =>
		{
			var s = new GoogleServer(Token, Email);
			s.Start();
			DriveClient.BaseUrl = s.BaseUrl;
			return s;
		});

		public static GoogleServer Server => server.Value;

		public static DriveClient Client(string token = Token)
		{
			var unused = Server;
			var drive = new DriveClient(null, null);
			((JsonClient)drive).SetAuthorization("Bearer " + token);
			return drive;
		}

		public static string TempFile(string name, byte[] content)
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			File.WriteAllBytes(path, content);
			return path;
		}

		/// <summary>
		/// Runs one SQL statement through GoogleAppsDataReader, in the context the command builds behind its
		/// licence check, against the shared server; the values are the parameters @p0, @p1, …
		/// </summary>
		public static List<Dictionary<string, string>> Sql(string connectionString, string sql, params string[] values)
		{
			var unused = Server;
			var cmd = new GoogleAppsCommand(sql, new GoogleAppsConnection(connectionString));
			for (int i = 0; i < values.Length; i++)
			{
				cmd.Parameters.Add(new GoogleAppsParameter("@p" + i, values[i]));
			}
			var context = new CommandContext { Command = cmd.commandObj, Connection = cmd.Connection.settings, CommandType = AdoNetCodes.FromCommandType(cmd.CommandType), Behavior = AdoNetCodes.FromBehavior(CommandBehavior.Default) };
			context.SetParameters((List<CommandParameter>)typeof(GoogleAppsCommand).GetMethod("DeriveParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cmd, null));
			var rows = new List<Dictionary<string, string>>();
			using (var reader = new GoogleAppsDataReader(SqlStatement.Parse(sql), context))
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

		/// <summary>
		/// Runs "EXEC operation @name = @pN, …" with the given name and value pairs.
		/// </summary>
		public static List<Dictionary<string, string>> Exec(string connectionString, string operation, params string[] inputs)
		{
			var text = new StringBuilder("EXEC " + operation);
			var values = new List<string>();
			for (int i = 0; i < inputs.Length; i += 2)
			{
				text.Append(i == 0 ? " @" : ", @").Append(inputs[i]).Append(" = @p").Append(values.Count);
				values.Add(inputs[i + 1]);
			}
			return Sql(connectionString, text.ToString(), values.ToArray());
		}

		/// <summary>
		/// Runs one statement with the shared token in the connection string.
		/// </summary>
		public static List<Dictionary<string, string>> Run(string sql, params string[] values)
		{
			return Sql("OAuth Access Token=" + Token, sql, values);
		}
	}
}
