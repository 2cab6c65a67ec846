using System;
using System.IO;
using System.Text;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	public class HttpTests
	{
		[Fact]
		public void UploadSendsMetadataThenContentToTheLocationAndDownloadReturnsTheBytes()
		{
			byte[] content = Encoding.UTF8.GetBytes("first line\r\nsecond \"quoted\" line");
			var drive = DriveServer.Client();
			drive.HJ(DriveServer.TempFile("notes.txt", content));
			drive.J("plain notes");
			string id = drive.Hi("notes.txt");
			Assert.StartsWith("file", id);
			Assert.Equal("text/plain", drive.Po());
			Assert.Equal(content.Length, drive.PL());

			var reader = DriveServer.Client();
			reader.Hl(id);
			Assert.Equal("notes.txt", reader.PV());
			Assert.Equal("plain notes", reader.Ps());
			Assert.Equal("txt", reader.Pi());
			reader.HD("");
			Assert.Equal(content, reader.e());
		}

		[Fact]
		public void ListFollowsNextPageTokenUntilTheLastPage()
		{
			string tag = Guid.NewGuid().ToString("N");
			for (int i = 0; i < 3; i++)
			{
				var maker = DriveServer.Client();
				maker.B(new byte[] { (byte)i });
				maker.Hi(tag + i + ".bin");
			}
			var drive = DriveServer.Client();
			drive.Nb(new XlJ("MaxResults=2"));
			drive.d("q", "title contains '" + tag + "'");
			drive.iQ();
			Assert.Equal(2, drive.K());
			string token = drive.V();
			Assert.NotEqual("", token);

			var next = DriveServer.Client();
			next.Nb(new XlJ("MaxResults=2"));
			next.d("q", "title contains '" + tag + "'");
			next.F(token);
			next.iQ();
			Assert.Equal(1, next.K());
			next.x(0);
			Assert.Equal(tag + "2.bin", next.PV());
			Assert.Equal("", next.V());
		}

		[Fact]
		public void JsonErrorBodiesBecomeErrorsWithTheServiceMessage()
		{
			var wrong = DriveServer.Client("wrong-token");
			var denied = Assert.Throws<Xln>(() => wrong.iQ());
			Assert.Equal(602, denied.code);
			Assert.Equal("Invalid Credentials", denied.Message);

			var drive = DriveServer.Client();
			var missing = Assert.Throws<Xln>(() => drive.Hl("nosuchfile"));
			Assert.Equal(605, missing.code);
			Assert.Equal("File not found: nosuchfile", missing.Message);

			drive.d("q", "owner has 'x'");
			Assert.Equal("Invalid Value", Assert.Throws<Xln>(() => drive.iQ()).Message);
		}
	}
}
