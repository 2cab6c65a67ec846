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
			// With TransferredRequest on, RawRequest and RawResponse hold what went over the wire.
			drive.Config(new ConfigSetting("TransferredRequest=On"));
			drive.SetFileData(new byte[] { 7, 8, 9, 10 });
			drive.SetStarred(true);
			var root = new DriveParent();
			root.SetId("root");
			root.SetIsRoot(true);
			drive.GetParents().Add(root);
			string id = drive.Upload("data.bin");
			// A resumable upload POSTs the metadata, then PUTs the content to the Location the
			// server returns, which carries upload_id.
			string upload = DriveServer.Server.BaseUrl + "/upload/drive/v2/files?uploadType=resumable";
			string request = drive.Config(new ConfigSetting("RawRequest"));
			Assert.Contains("POST " + upload + "&convert=false HTTP/1.1\r\n", request);
			// The declared length is the buffer's 4 bytes.
			Assert.Contains("X-Upload-Content-Length: 4\r\n", request);
			Assert.Contains("\"title\":\"data.bin\"", request);
			Assert.Contains("\"starred\":true", request);
			Assert.Contains("\"isRoot\":true", request);
			Assert.Contains("PUT " + upload + "&upload_id=", request);
			// Content-Range gives the last byte's index: 4 bytes run from 0 to 3.
			Assert.Contains("Content-Range: bytes 0-3/4\r\n", request);
			Assert.Contains("Location: " + upload + "&upload_id=", drive.Config(new ConfigSetting("RawResponse")));
			Assert.Equal(id, drive.GetId());
			Assert.Equal(4, drive.GetSize());
		}

		[Fact]
		public void UploadWithBothABufferAndALocalFileSendsTheBufferItMeasured()
		{
			var drive = DriveServer.Client();
			// The local file holds 1 byte and the buffer holds 3. The upload must send the buffer
			// whose length it declared, and the download below must match the buffer.
			drive.SetLocalFile(DriveServer.TempFile("other.txt", new byte[] { 1 }));
			drive.SetFileData(new byte[] { 7, 8, 9 });
			string id = drive.Upload("both.bin");
			Assert.Equal("BwgJ", Assert.Single(DriveServer.Exec("OAuth Access Token=" + DriveServer.Token, "DownloadFile", "Id", id))["FileData"]);
		}

		[Fact]
		public void JsonErrorBodiesBecomeErrorsWithTheServiceMessage()
		{
			var wrong = DriveServer.Client("wrong-token");
			var denied = Assert.Throws<ComponentException>(() => wrong.ListFiles());
			// A JSON error body becomes a ComponentException carrying the service's message and
			// code 602.
			Assert.Equal(602, denied.code);
			Assert.Equal("Invalid Credentials", denied.Message);

			var drive = DriveServer.Client();
			var missing = Assert.Throws<ComponentException>(() => drive.FetchResource("nosuchfile"));
			Assert.Equal(605, missing.code);
			Assert.Equal("File not found: nosuchfile", missing.Message);

			drive.SetQueryParameter("q", "owner has 'x'");
			// A q the service rejects fails with "Invalid Value".
			Assert.Equal("Invalid Value", Assert.Throws<ComponentException>(() => drive.ListFiles()).Message);
			// Setting q again replaces the earlier value. A valid query that matches nothing gives
			// zero resources, not an error.
			drive.SetQueryParameter("q", "title = 'none'");
			drive.ListFiles();
			Assert.Equal(0, drive.GetResourceCount());
		}
	}
}
