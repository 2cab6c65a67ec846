using System.Collections.Generic;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	public class RgoEngineTests
	{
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
