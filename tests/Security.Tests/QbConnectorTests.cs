using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// Each test gets its own temporary company file and a server on a port picked at start.
	/// Dispose stops the server before deleting the file.
	/// </summary>
	public class QbConnectorTests : IDisposable
	{
		private readonly string file = Path.GetTempFileName();
		private readonly RemoteConnectorServer server = new RemoteConnectorServer(null, null);
		private int port;

		public QbConnectorTests()
		{
			// The credentials registered here are the ones Post sends by default. The file path is
			// quoted inside the connection string.
			server.AddApplication("app", "secret", "CompanyFile=\"" + file + "\"", 0);
			server.HandleSetting(new ConfigSetting("LocalHost=127.0.0.1"));
			Start();
		}

		private void Start()
		{
			// Port 0 leaves the choice of port to the system. The bound port is read back through
			// the LocalPort setting after listening is switched on.
			server.SetLocalPort(0);
			server.SetListening(true);
			port = int.Parse(server.HandleSetting(new ConfigSetting("LocalPort")));
		}

		public void Dispose()
		{
			server.ShutdownServer();
			File.Delete(file);
		}

		private static string Qb(string body)
		{
			return "<?xml version=\"1.0\"?><?qbxml version=\"13.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\">" + body + "</QBXMLMsgsRq></QBXML>";
		}

		/// <summary>
		/// A split of -1 writes the whole request at once. Any other split writes that many bytes,
		/// pauses 200 ms, then writes the rest, so the server receives the request in two pieces.
		/// ReadToEnd returns once the server closes the connection, or fails after the 10 s receive
		/// timeout.
		/// </summary>
		private string Send(string request, int split = -1)
		{
			using (TcpClient client = new TcpClient("127.0.0.1", port))
			{
				client.ReceiveTimeout = 10000;
				NetworkStream stream = client.GetStream();
				byte[] data = Encoding.UTF8.GetBytes(request);
				// With no split, the second write has zero length.
				split = split < 0 ? data.Length : split;
				stream.Write(data, 0, split);
				Thread.Sleep(split < data.Length ? 200 : 0);
				stream.Write(data, split, data.Length - split);
				return new StreamReader(stream).ReadToEnd().TrimStart();
			}
		}

		/// <summary>
		/// Content-Length counts characters, which equals UTF-8 bytes only because every body here
		/// is ASCII. Any extra header text must end in its own CRLF, because the final CRLF closes
		/// the header block. The split is counted from the start of the body, so the header length
		/// is added to it.
		/// </summary>
		private string Post(string body, string credentials = "app:secret", string type = "0", string extra = "", int split = -1)
		{
			string head = "POST / HTTP/1.0\r\nContent-Length: " + body.Length + (credentials == null ? "" : "\r\nAuthorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)))
				+ "\r\nX-AcctSyncVersion: 2.0\r\nX-AcctSyncApplicationName: app\r\nX-AcctSyncInteractionType: " + type + "\r\n" + extra + "\r\n";
			return Send(head + body, split < 0 ? -1 : head.Length + split);
		}

		[Fact]
		public void AddsAndQueriesACustomerOverHttp()
		{
			string added = Post(Qb("<CustomerAddRq><CustomerAdd><Name>Ann</Name></CustomerAdd></CustomerAddRq>"));
			Assert.StartsWith("HTTP/1.0 200 OK\r\n", added);
			Assert.Contains("<CustomerAddRs statusCode=\"0\"", added);
			// the body comes in two pieces, each authenticated, and is run once all of it is there
			string found = Post(Qb("<CustomerQueryRq><FullName>Ann</FullName></CustomerQueryRq>"), split: 20);
			// The reply is ASCII, so the character count after the blank line must equal the
			// Content-Length the server declared.
			string body = found.Substring(found.IndexOf("\r\n\r\n") + 4);
			Assert.Contains("Content-Length: " + body.Length + "\r\n", found);
			Assert.Contains("<Name>Ann</Name>", body);
		}

		[Theory]
		[InlineData("app:wrong")]
		[InlineData("other:secret")]
		[InlineData(null)]
		public void WrongCredentialsGet401(string credentials)
		{
			string reply = Post(Qb("<HostQueryRq/>"), credentials);
			Assert.StartsWith("HTTP/1.0 401 Authorization Required\r\n", reply);
			Assert.Contains("WWW-Authenticate: Basic realm=", reply);
		}

		[Fact]
		public void OnlyAPostToTheRootIsServed()
		{
			Assert.StartsWith("HTTP/1.0 404 Not Found\r\n", Send("GET / HTTP/1.0\r\n\r\n"));
			Assert.StartsWith("HTTP/1.0 404 Not Found\r\n", Send("POST /other HTTP/1.0\r\n\r\n"));
		}

		[Fact]
		public void PersistentConnectionOpensAndCloses()
		{
			// Interaction type 101 opens the persistent connection and 102 closes it. The type 1
			// reply in between names the company file.
			Assert.StartsWith("HTTP/1.0 200 OK\r\n", Post("-", type: "101"));
			Assert.Equal("True", server.HandleSetting(new ConfigSetting("ConnectedToQB")));
			Assert.Contains(file, Post("x", type: "1"));
			Assert.StartsWith("HTTP/1.0 200 OK\r\n", Post("-", type: "102"));
			Assert.Equal("False", server.HandleSetting(new ConfigSetting("ConnectedToQB")));
		}

		[Fact]
		public void WithAnIdleTimeoutCloseIsIgnoredUntilTheConnectionIsIdle()
		{
			// The idle timeout is set while the server is stopped, then listening restarts on a
			// new port.
			server.ShutdownServer();
			server.HandleSetting(new ConfigSetting("PersistentIdleTimeout=5"));
			Start();
			Post("-", type: "101");
			Post("-", type: "102");
			Assert.Equal("True", server.HandleSetting(new ConfigSetting("ConnectedToQB")));
			// Polls at most 300 × 100 ms = 30 s for the idle connection to drop.
			for (int i = 0; i < 300 && server.HandleSetting(new ConfigSetting("ConnectedToQB")) == "True"; i++)
				Thread.Sleep(100);
			Assert.Equal("False", server.HandleSetting(new ConfigSetting("ConnectedToQB")));
		}

		[Fact]
		public void TheQbposHeaderSendsTheRequestToThePointOfSale()
		{
			string body = "<?xml version=\"1.0\"?><?qbposxml version=\"3.0\"?><QBPOSXML><QBPOSXMLMsgsRq onError=\"stopOnError\"><CustomerQueryRq/></QBPOSXMLMsgsRq></QBPOSXML>";
			string reply = Post(body, extra: "X-QBPOS: True\r\nX-QBPOSVersion: 3\r\n");
			Assert.StartsWith("HTTP/1.0 200 OK\r\n", reply);
			Assert.Contains("<QBPOSXMLMsgsRs><CustomerQueryRs statusCode=", reply);
			Assert.Equal("True", server.HandleSetting(new ConfigSetting("QBPOS")));
		}

		[Fact]
		public void TheMicMustMatchTheBody()
		{
			string body = Qb("<HostQueryRq/>");
			// The MIC is the Base64 form of the MD5 hash of the UTF-8 body bytes. "AAAA" is valid
			// Base64 that does not match, so the second post is refused with 400.
			string mic = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(body)));
			Assert.StartsWith("HTTP/1.0 200 OK\r\n", Post(body, extra: "X-AcctSyncMIC: " + mic + "\r\n"));
			Assert.StartsWith("HTTP/1.0 400 Bad Request\r\n", Post(body, extra: "X-AcctSyncMIC: AAAA\r\n"));
		}

		[Fact]
		public void AFailedRequestGets517WithTheMessage()
		{
			// An unclosed root element makes the request fail. The reply carries the error code in
			// parentheses after the message.
			string reply = Post("<QBXML>");
			Assert.StartsWith("HTTP/1.0 517 Server Error: ", reply);
			Assert.Contains("(0x80040400)", reply);
		}

		[Fact]
		public void TheStartWithTooFewArgumentsPrintsTheUsage()
		{
			// Console.Error is swapped for the call and restored in finally, so a failing assert
			// cannot leave it redirected.
			TextWriter error = Console.Error;
			StringWriter usage = new StringWriter();
			Console.SetError(usage);
			try
			{
				Assert.Equal(2, Program.Main(new[] { "connector", "2080", "app" }));
			}
			finally
			{
				Console.SetError(error);
			}
			Assert.StartsWith("usage: rqo150v.exe connector", usage.ToString());
		}
	}
}
