using System;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	public class HttpTests
	{
		[Fact]
		public void UploadSendsTheMetadataThenTheContentToTheReturnedLocation()
		{
			var drive = DriveServer.Client();
			drive.Nb(new XlJ("TransferredRequest=On"));
			drive.B(new byte[] { 7, 8, 9, 10 });
			drive.HN(true);
			var root = new XGq();
			root.d("root");
			root.C(true);
			drive.B().Add(root);
			string id = drive.Hi("data.bin");
			string upload = DriveServer.Server.BaseUrl + "/upload/drive/v2/files?uploadType=resumable";
			string request = drive.Nb(new XlJ("RawRequest"));
			Assert.Contains("POST " + upload + "&convert=false HTTP/1.1\r\n", request);
			Assert.Contains("X-Upload-Content-Length: 4\r\n", request);
			Assert.Contains("\"title\":\"data.bin\"", request);
			Assert.Contains("\"starred\":true", request);
			Assert.Contains("\"isRoot\":true", request);
			Assert.Contains("PUT " + upload + "&upload_id=", request);
			Assert.Contains("Content-Range: bytes 0-3/4\r\n", request);
			Assert.Contains("Location: " + upload + "&upload_id=", drive.Nb(new XlJ("RawResponse")));
			Assert.Equal(id, drive.Pd());
			Assert.Equal(4, drive.PL());
		}

		[Fact]
		public void UploadWithBothABufferAndALocalFileSendsTheBufferItMeasured()
		{
			var drive = DriveServer.Client();
			drive.HJ(DriveServer.TempFile("other.txt", new byte[] { 1 }));
			drive.B(new byte[] { 7, 8, 9 });
			string id = drive.Hi("both.bin");
			Assert.Equal("BwgJ", Assert.Single(DriveServer.Exec("OAuth Access Token=" + DriveServer.Token, "DownloadFile", "Id", id))["FileData"]);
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
			drive.d("q", "title = 'none'");
			drive.iQ();
			Assert.Equal(0, drive.K());
		}
	}
}
