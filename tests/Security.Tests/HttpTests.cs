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
