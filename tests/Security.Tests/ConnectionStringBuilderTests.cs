using System;
using System.Data.CData.GoogleApps;
using Xunit;

namespace Security.Tests
{
	public class ConnectionStringBuilderTests
	{
		[Fact]
		public void ParsesTypedPropertiesAndWritesThemBack()
		{
			// Keys match without regard to case or spaces: "proxyport" sets ProxyPort and
			// "OFFLINE" sets Offline.
			var b = new GoogleAppsConnectionStringBuilder("OAuth Access Token=tok;proxyport=8080;OFFLINE=true;Firewall Type=SOCKS5");
			Assert.Equal("tok", b.OAuthAccessToken);
			Assert.Equal("8080", b.ProxyPort);
			Assert.True(b.Offline);
			Assert.Equal("SOCKS5", b.FirewallType);
			// The written-back ConnectionString parses to the same values.
			var copy = new GoogleAppsConnectionStringBuilder(b.ConnectionString);
			Assert.Equal("8080", copy.ProxyPort);
			Assert.True(copy.Offline);

			// "Proxy Port" and "ProxyPort" name the same key, so the second Remove finds nothing
			// and returns false.
			Assert.True(b.Remove("Proxy Port"));
			Assert.Equal("", b.ProxyPort);
			Assert.DoesNotContain("Proxy Port", b.ConnectionString);
			Assert.False(b.Remove("ProxyPort"));

			var ex = Assert.Throws<ArgumentException>(() => b["NoSuchKey"] = "x");
			Assert.Contains("Keyword not supported: 'NoSuchKey'", ex.Message);

			// Culture is accepted but kept apart under a lower-case key, and it is never written
			// into ConnectionString.
			b["Culture"] = "en-US";
			Assert.Equal("en-US", b.UndocumentedProperties["culture"]);
			Assert.DoesNotContain("culture", b.ConnectionString, StringComparison.OrdinalIgnoreCase);
		}

		[Fact]
		public void EmptyStringGivesDefaultAndReparsingDropsOldKeys()
		{
			var b = new GoogleAppsConnectionStringBuilder("");
			// Even an empty string writes Offline out.
			Assert.Equal("Offline=False", b.ConnectionString);
			b.ConnectionString = "Email=a@b.c;Timeout=30";
			// Assigning ConnectionString replaces every key. Email goes back to "" and Timeout
			// goes back to "60".
			b.ConnectionString = "Offline=true";
			Assert.Equal("Offline=True", b.ConnectionString);
			Assert.Equal("", b.Email);
			Assert.Equal("60", b.Timeout);
		}
	}
}
