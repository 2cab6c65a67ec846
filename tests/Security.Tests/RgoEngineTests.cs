using System;
using System.Collections.Generic;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	public class RgoEngineTests
	{
		[Fact]
		public void CampaignCreateRunByNameFailsWithItsOwnMessage()
		{
			var inputs = new SM();
			inputs.kN("campaign_name", "Spring");
			var ex = Assert.Throws<lp>(() => OperationRegistry.Run("campaigncreate", inputs, new Hk()));
			Assert.Equal("Not supported yet.", ex.Message);
			Assert.Equal(new CampaignCreate().M(), OperationRegistry.Find("CampaignCreate").M());
			Assert.Equal(new XEI().M(), OperationRegistry.Find("AdGroupCreate").M());
		}

		[Fact]
		public void UnknownNameIsRefused()
		{
			var ex = Assert.Throws<lp>(() => OperationRegistry.Run("NoSuchOp", new SM(), new Hk()));
			Assert.Contains("'NoSuchOp'", ex.Message);
		}

		[Fact]
		public void DeclaredDefaultsFillOnlyAbsentInputs()
		{
			var inputs = new SM();
			inputs.kN("TIMEOUT", "5");
			OperationRegistry.ApplyDefaults(new CampaignDelete(), inputs);
			Assert.Equal("v201209", inputs.kq("apiversion"));
			Assert.Equal("5", inputs.kq("timeout"));
			Assert.Contains("campaign_id", OperationRegistry.Declared(new CampaignDelete(), "input"));
		}

		[Fact]
		public void HashNamesAreListsAndReadsIgnoreCase()
		{
			var inputs = new SM();
			inputs.kN("Parents#", "a");
			inputs.kN("parents#", "b");
			inputs.kN("Title", "x");
			inputs.kN("title", "y");
			var rows = new List<SM>();
			var item = new ru(inputs, new Dictionary<string, object>(), rows.Add);
			Assert.Equal(2, item.ED("PARENTS"));
			Assert.Equal("b", item.Eb("parents", 1));
			Assert.Equal("a", item.EU("Parents"));
			Assert.Equal("y", item.EU("TITLE"));
			Assert.Equal("b", inputs.kq("Parents#2"));
			item.Ej("Ids#", "1");
			item.Ej("Ids#", "2");
			item.kX();
			Assert.Equal(2, rows[0].kE("ids"));
			Assert.Equal(0, item.kl().kE("ids"));
		}

		[Fact]
		public void ConnectionValuesReachTheTableInputs()
		{
			var language = new Hk();
			var connection = new System.Data.CData.GoogleApps.GoogleAppsConnection("keep alive=true;OAuth Access Token=tok;Timeout=30;culture=en-US");
			lM.e(connection.a.Properties, language.Ek("_connection"), true);
			var target = new SM();
			target.kN("timeout", "10");
			var context = new Dictionary<string, object> { { "language.service", language } };
			XvD.C(new ru(new SM(), context, r => { }), target);
			Assert.Equal("TRUE", target.kq("keepalive"));
			Assert.Equal("tok", target.kq("authtoken"));
			Assert.Equal("10", target.kq("timeout"));
			Assert.Equal("en-US", target.kq("culture"));
			Assert.Equal("NONE", target.kq("firewalltype"));
		}
	}
}
