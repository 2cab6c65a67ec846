using System;
using System.Collections.Generic;
using System.Data;
using System.Data.CData.GoogleApps;
using System.Reflection;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	public class RgoAdoNetTests
	{
		// The command's own context, as ExecuteDataReader builds it behind the licence check.
		private static GoogleAppsDataReader Run(GoogleAppsCommand cmd, CommandBehavior behavior = CommandBehavior.Default)
		{
			var context = new CommandContext { Command = cmd.commandObj, Connection = cmd.Connection.settings, CommandType = AdoNetCodes.FromCommandType(cmd.CommandType), Behavior = AdoNetCodes.FromBehavior(behavior) };
			context.SetParameters(Derive(cmd));
			SqlStatement[] statements = cmd.CommandType == CommandType.Text ? SqlStatement.Parse(cmd.CommandText) : new[] { SqlStatement.Raw(cmd.CommandText) };
			return new GoogleAppsDataReader(statements, context);
		}

		private static List<CommandParameter> Derive(GoogleAppsCommand cmd)
		{
			return (List<CommandParameter>)typeof(GoogleAppsCommand).GetMethod("DeriveParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cmd, null);
		}

		private static GoogleAppsCommand Command(string text)
		{
			return new GoogleAppsCommand(text, new GoogleAppsConnection("Offline=False"));
		}

		[Fact]
		public void EveryExecutionIsRefusedByTheLicenceCheck()
		{
			var cmd = Command("EXEC CampaignCreate");
			var ex = Assert.Throws<GoogleAppsException>(() => cmd.ExecuteReader());
			Assert.Contains("No valid license", ex.Message);
			Assert.Equal(ConnectionState.Open, cmd.Connection.State);
			Assert.Throws<GoogleAppsException>(() => cmd.ExecuteNonQuery());
			Assert.Throws<GoogleAppsException>(() => cmd.ExecuteScalar());
			Assert.Contains("[240]", Assert.Throws<GoogleAppsException>(() => new GoogleAppsCommand("EXEC CampaignCreate").ExecuteReader()).Message);
		}

		[Fact]
		public void ExecStatementsReachTheirOperations()
		{
			Assert.Equal("Not supported yet.", Assert.Throws<EngineException>(() => Run(Command("EXEC CampaignCreate"))).Message);
			Assert.Equal("Not supported yet.", Assert.Throws<EngineException>(() => Run(Command("EXECUTE CampaignDelete"))).Message);
			var proc = Command("CampaignDelete");
			proc.CommandType = CommandType.StoredProcedure;
			Assert.Equal("Not supported yet.", Assert.Throws<EngineException>(() => Run(proc)).Message);
		}

		[Fact]
		public void ParametersAreBoundFromTheCollection()
		{
			var cmd = Command("EXEC CampaignDelete @Id = @id");
			Assert.Contains("@id", Assert.Throws<EngineException>(() => Run(cmd)).Message);
			cmd.Parameters.Add(new GoogleAppsParameter("@ID", "x"));
			Assert.Equal("Not supported yet.", Assert.Throws<EngineException>(() => Run(cmd)).Message);
		}

		[Fact]
		public void UnknownNamesAndBadSyntaxAreRefused()
		{
			Assert.Contains("No operation named 'Nope'", Assert.Throws<EngineException>(() => Run(Command("EXEC Nope"))).Message);
			Assert.Contains("No table named 'Nope'", Assert.Throws<EngineException>(() => Run(Command("SELECT * FROM Nope"))).Message);
			Assert.Contains("found 'WHERE'", Assert.Throws<OperationException>(() => SqlStatement.Parse("SELECT * FROM WHERE Id = 1")).Message);
			Assert.Contains("Unclosed", Assert.Throws<OperationException>(() => SqlStatement.Parse("EXEC A @x = 'open")).Message);
			Assert.Contains("WHERE", Assert.Throws<OperationException>(() => SqlStatement.Parse("DELETE FROM Calendars")).Message);
			Assert.Contains("fewer values", Assert.Throws<OperationException>(() => SqlStatement.Parse("INSERT INTO T (a, b) VALUES (1)")).Message);
		}

		[Fact]
		public void SchemaOnlyGivesTheDeclaredOutputsWithoutRunning()
		{
			using (var reader = Run(Command("EXEC CampaignCreate; EXEC AdGroupCriterionCreate"), CommandBehavior.SchemaOnly))
			{
				DataTable schema = reader.GetSchemaTable();
				Assert.Equal("id", schema.Rows[0]["ColumnName"]);
				Assert.Equal(reader.FieldCount, schema.Rows.Count);
				Assert.False(reader.Read());
				Assert.True(reader.NextResult());
				Assert.Equal("adGroupId", reader.GetName(0));
				Assert.False(reader.NextResult());
				bool closed = false;
				reader.Closed += (s, e) => closed = true;
				reader.Close();
				Assert.True(closed);
			}
		}

		[Fact]
		public void ParserReadsEachStatementForm()
		{
			SqlStatement[] s = SqlStatement.Parse("exec Op @a = 'it''s', @b# = 2; SELECT Id, [x\\]y] FROM T WHERE Id = @id AND k = 'v';"
				+ " INSERT INTO T (a, b) VALUES ('1', @p); UPDATE T SET a = -1.5 WHERE Id = '7'; DELETE FROM [T] WHERE Id = 'z'");
			Assert.Equal(new[] { "EXEC", "SELECT", "INSERT", "UPDATE", "DELETE" }, Array.ConvertAll(s, x => x.Kind));
			Assert.Equal("it's", s[0].Values[0].Text);
			Assert.Equal("b#", s[0].Values[1].Name);
			Assert.Equal(new[] { "Id", "x]y" }, s[1].Columns.ToArray());
			Assert.True(s[1].Where[0].Parameter);
			Assert.Equal("id", s[1].Where[0].Text);
			Assert.Equal("v", s[1].Where[1].Text);
			Assert.Equal("b", s[2].Values[1].Name);
			Assert.True(s[2].Values[1].Parameter);
			Assert.Equal("-1.5", s[3].Values[0].Text);
			Assert.Equal("7", s[3].Where[0].Text);
			Assert.Equal("T", s[4].Name);
		}

		[Fact]
		public void ParameterDirectionsMapToTheEngine()
		{
			var cmd = Command("EXEC A");
			cmd.Parameters.Add(new GoogleAppsParameter("@in", DBNull.Value));
			cmd.Parameters.Add(new GoogleAppsParameter("both", 1) { Direction = ParameterDirection.InputOutput });
			cmd.Parameters.Add(new GoogleAppsParameter("@out", 2) { Direction = ParameterDirection.Output });
			cmd.Parameters.Add(new GoogleAppsParameter("@ret", 3) { Direction = ParameterDirection.ReturnValue });
			List<CommandParameter> p = Derive(cmd);
			Assert.Equal(new[] { (int)ParameterDirectionCode.gd, (int)ParameterDirectionCode.GH, (int)ParameterDirectionCode.sX, (int)ParameterDirectionCode.sX }, p.ConvertAll(x => x.Direction).ToArray());
			Assert.Null(p[0].Value);
			Assert.Equal(new[] { "in", "both", "out", "ret" }, p.ConvertAll(x => x.Name).ToArray());
		}

		[Fact]
		public void CommandBuilderQuotesAndReachesTheLicenceCheck()
		{
			var builder = new GoogleAppsCommandBuilder(new GoogleAppsDataAdapter(Command("SELECT * FROM Calendars")));
			Assert.Equal("[a\\]b]", builder.QuoteIdentifier("a]b"));
			Assert.Equal("a]b", builder.UnquoteIdentifier(builder.QuoteIdentifier("a]b")));
			Assert.Contains("No valid license", Assert.Throws<GoogleAppsException>(() => builder.GetInsertCommand()).Message);
		}
	}
}
