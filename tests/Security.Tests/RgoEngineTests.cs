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
			var language = new LanguageService();
			var connection = new System.Data.CData.GoogleApps.GoogleAppsConnection("keep alive=true;OAuth Access Token=tok;Timeout=30;culture=en-US");
			ValueHelpers.Copy(connection.settings.Properties, language.GetMap("_connection"), true);
			var target = new AttributeMap();
			target.Set("timeout", "10");
			var context = new Dictionary<string, object> { { "language.service", language } };
			ConnectionValues.Append(new ScriptItem(new AttributeMap(), context, r => { }), target);
			Assert.Equal("TRUE", target.Get("keepalive"));
			Assert.Equal("tok", target.Get("authtoken"));
			Assert.Equal("10", target.Get("timeout"));
			Assert.Equal("en-US", target.Get("culture"));
			Assert.Equal("NONE", target.Get("firewalltype"));
		}
	}
}
