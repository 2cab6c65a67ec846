using System;
using System.Collections.Generic;
using System.Data;
using System.Data.CData.GoogleApps;
using System.Reflection;
using System.Text;
using GoogleServices;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The four ads query operations, run as EXEC statements through GoogleAppsDataReader against the
	/// stand-in ads service of the shared server. They share AdsQueryOperation's static URLs, so they stay in this
	/// one class, whose tests do not run in parallel.
	/// </summary>
	public class AdsTests
	{
		/// <summary>
		/// The first access sets the static AdsQueryOperation URLs to the shared server, so every
		/// query in this class goes there. Anything that resets those URLs breaks the other tests
		/// here.
		/// </summary>
		private static readonly Lazy<GoogleServer> server = new Lazy<GoogleServer>(() =>
		{
			var s = DriveServer.Server;
			AdsQueryOperation.ServiceUrl = s.BaseUrl + "/api/adwords/cm/";
			AdsQueryOperation.LoginUrl = s.BaseUrl + "/accounts/ClientLogin";
			return s;
		});

		private static AdsService Ads => server.Value.Ads;

		private static List<Dictionary<string, string>> Exec(string operation, params string[] inputs)
		{
			// Reading the value forces the Lazy to run before Exec. Without it, a test that never
			// touched Ads would send its queries to whatever URLs were already set.
			var unused = server.Value;
			return DriveServer.Exec("Offline=False", operation, inputs);
		}

		/// <summary>
		/// A new user (email, password) and a new account id holding the given rows of the service.
		/// </summary>
		private static string[] Account(string service, params Dictionary<string, string>[] rows)
		{
			// A fresh id per call keeps users, rows and shared tokens, which are kept per email,
			// from carrying over between tests.
			string id = Guid.NewGuid().ToString("N");
			Ads.AddUser(id + "@example.com", "secret");
			foreach (var row in rows)
			{
				Ads.AddRow(id, service, row);
			}
			// The layout is email, password, then the account id that Inputs passes as
			// clientCustomerId.
			return new[] { id + "@example.com", "secret", id };
		}

		private static string[] Inputs(string[] account, string query, params string[] more)
		{
			// Inputs are name/value pairs. A developer token is always added here, so a test of a
			// missing token has to build its inputs by hand.
			var inputs = new List<string> { "query", query, "developerToken", "dev-token", "clientCustomerId", account[2], "APIVersion", "v201209" };
			inputs.AddRange(more);
			return inputs.ToArray();
		}

		[Fact]
		public void AdGroupQueryReturnsTheSelectedFieldsAndTheTotalWithAGivenToken()
		{
			var account = Account("AdGroupService",
				new Dictionary<string, string> { { "id", "11" }, { "name", "Shoes" }, { "campaignId", "7" } },
				new Dictionary<string, string> { { "id", "12" }, { "name", "Boots" }, { "campaignId", "7" } });
			string token = Ads.SignIn(account[0], account[1]);
			var rows = Exec("AdGroupQuery", Inputs(account, "SELECT Id, Name WHERE CampaignId = 7", "authtoken", token));
			Assert.Equal(2, rows.Count);
			// totalnumentries counts every matching row, two here, and is repeated on each row.
			Assert.Equal(new[] { "11", "Shoes", "2" }, new[] { rows[0]["id"], rows[0]["name"], rows[0]["totalnumentries"] });
			Assert.Equal("Boots", rows[1]["name"]);
			// campaignId is in the stored row but is not selected, so it comes back null.
			Assert.Null(rows[0]["campaignid"]);
		}

		[Fact]
		public void TheWhereOfAQueryKeepsItsRowsAndAnOperatorTheServiceDoesNotTakeIsRefused()
		{
			var account = Account("AdGroupService",
				new Dictionary<string, string> { { "id", "11" }, { "name", "Shoes" }, { "campaignId", "7" } },
				new Dictionary<string, string> { { "id", "12" }, { "name", "Hats" }, { "campaignId", "8" } },
				new Dictionary<string, string> { { "id", "13" }, { "name", "Hats" }, { "campaignId", "9" } });
			var row = Assert.Single(Exec("AdGroupQuery", Inputs(account, "SELECT Id, Name WHERE CampaignId IN (7, 9) AND Name = 'Hats'", "email", account[0], "password", account[1])));
			// Only id 13 is both in campaign 7 or 9 and named Hats, so the total is 1.
			Assert.Equal(new[] { "13", "1" }, new[] { row["id"], row["totalnumentries"] });
			var error = Assert.Throws<OperationException>(() => Exec("AdGroupQuery", Inputs(account, "SELECT Id WHERE CampaignId != 7", "email", account[0], "password", account[1])));
			Assert.Contains("only = and IN are served, not CampaignId != 7", error.Detail());
		}

		[Fact]
		public void AdGroupCriterionQuerySignsInAndCopiesTheCriterionIdIntoId()
		{
			var account = Account("AdGroupCriterionService",
				new Dictionary<string, string> { { "adGroupId", "11" }, { "criterion/id", "301" }, { "criterion/text", "red shoes" } });
			var row = Assert.Single(Exec("AdGroupCriterionQuery", Inputs(account, "SELECT AdGroupId, Id, Text", "email", account[0], "password", account[1])));
			// The nested criterion/id comes back as criterion_id and is copied into Id as well.
			Assert.Equal(new[] { "11", "301", "red shoes", "301", "1" }, new[] { row["adGroupId"], row["criterion_id"], row["criterion_text"], row["Id"], row["totalnumentries"] });
		}

		[Fact]
		public void CampaignCriterionQueryCopiesTheCriterionIdIntoId()
		{
			var account = Account("CampaignCriterionService",
				new Dictionary<string, string> { { "campaignId", "7" }, { "isNegative", "false" }, { "criterion/id", "2840" } });
			var row = Assert.Single(Exec("CampaignCriterionQuery", Inputs(account, "SELECT CampaignId, Id", "email", account[0], "password", account[1])));
			Assert.Equal(new[] { "7", "2840", "2840" }, new[] { row["campaignId"], row["criterion_id"], row["Id"] });
			Assert.Null(row["isNegative"]);
		}

		[Fact]
		public void AdGroupAdQueryCopiesTheAdIdIntoId()
		{
			var account = Account("AdGroupAdService",
				new Dictionary<string, string> { { "adGroupId", "11" }, { "ad/id", "9001" }, { "ad/url", "http://shop.example/" }, { "status", "ENABLED" } });
			var row = Assert.Single(Exec("AdGroupAdQuery", Inputs(account, "SELECT Id, Url, Status", "email", account[0], "password", account[1])));
			Assert.Equal(new[] { "9001", "http://shop.example/", "ENABLED", "9001" }, new[] { row["ad_id"], row["ad_url"], row["status"], row["Id"] });
		}

		[Fact]
		public void TheCodeRefusesAStarQueryAMissingDeveloperTokenAndMissingCredentials()
		{
			var account = Account("AdGroupService");
			var star = Assert.Throws<OperationException>(() => Exec("AdGroupQuery", Inputs(account, "SELECT * FROM AdGroup", "email", account[0], "password", account[1])));
			Assert.StartsWith("'*' is not supported by Google Adwords.", star.Detail());
			var developer = Assert.Throws<OperationException>(() => Exec("AdGroupQuery", "query", "SELECT Id", "clientCustomerId", account[2], "email", account[0], "password", account[1]));
			Assert.Equal("You must specify a developer Token", developer.Detail());
			// A missing password fails before any query is sent, as an EngineException rather than
			// an OperationException.
			var credentials = Assert.Throws<EngineException>(() => Exec("AdGroupQuery", Inputs(account, "SELECT Id", "email", account[0])));
			Assert.Equal("You must provide the authtoken or both email and password.", credentials.Message);
		}

		[Fact]
		public void AWrongPasswordIsRejectedAtSignIn()
		{
			var account = Account("AdGroupService");
			var error = Assert.Throws<EngineException>(() => Exec("AdGroupQuery", Inputs(account, "SELECT Id", "email", account[0], "password", "wrong")));
			Assert.Equal("Authentication failed. Reenter your credentials.", error.Message);
		}

		/// <summary>
		/// With shareauthtoken the token of an email is kept and used again without the password
		/// being checked; without it every query signs in.
		/// </summary>
		[Fact]
		public void ASharedTokenIsReusedForTheSameEmailOnly()
		{
			var account = Account("AdGroupService", new Dictionary<string, string> { { "id", "1" } });
			Assert.Single(Exec("AdGroupQuery", Inputs(account, "SELECT Id", "email", account[0], "password", account[1], "shareauthtoken", "true")));
			// The wrong password passes because the token kept from the query before is reused
			// without a sign-in.
			Assert.Single(Exec("AdGroupQuery", Inputs(account, "SELECT Id", "email", account[0], "password", "wrong", "shareauthtoken", "true")));
			// Without shareauthtoken the query signs in again, so the wrong password is refused.
			Assert.Throws<EngineException>(() => Exec("AdGroupQuery", Inputs(account, "SELECT Id", "email", account[0], "password", "wrong")));
		}

		/// <summary>
		/// An expired shared token is dropped, the user signs in again and the query is sent once
		/// more; without shareauthtoken the error stands.
		/// </summary>
		[Fact]
		public void AnExpiredTokenIsRenewedOnlyWhenTokensAreShared()
		{
			var account = Account("AdGroupService", new Dictionary<string, string> { { "id", "1" } });
			string[] shared = Inputs(account, "SELECT Id", "email", account[0], "password", account[1], "shareauthtoken", "true");
			Assert.Single(Exec("AdGroupQuery", shared));
			Ads.Expire(account[0]);
			// This succeeds only because the expired shared token is replaced by a new sign-in and
			// the query is sent again.
			Assert.Equal("1", Assert.Single(Exec("AdGroupQuery", shared))["id"]);

			string token = Ads.SignIn(account[0], account[1]);
			Ads.Expire(account[0]);
			// A token passed directly as authtoken is not renewed, so the expiry error reaches the
			// caller.
			var error = Assert.Throws<OperationException>(() => Exec("AdGroupQuery", Inputs(account, "SELECT Id", "authtoken", token)));
			Assert.Contains("token expired", error.Detail());
		}
	}
}
