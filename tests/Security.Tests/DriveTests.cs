using System;
using System.Collections.Generic;
using System.Data;
using System.Data.CData.GoogleApps;
using System.IO;
using System.Reflection;
using System.Text;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The ten Drive operations, each run as an EXEC statement through GoogleAppsDataReader against the
	/// stand-in server.
	/// </summary>
	public class DriveTests
	{
		private static List<Dictionary<string, string>> Exec(string operation, params string[] inputs)
		{
			return ExecAs(DriveServer.Token, operation, inputs);
		}

		private static List<Dictionary<string, string>> ExecAs(string token, string operation, params string[] inputs)
		{
			// A null token gives a connection string with no token at all, so the refusal test can
			// run.
			return DriveServer.Exec(token == null ? "Offline=False" : "OAuth Access Token=" + token, operation, inputs);
		}

		private static string Upload(string title, byte[] content)
		{
			// Inputs are name/value pairs. The content comes from a temp file written first.
			var row = Assert.Single(Exec("UploadFile", "LocalFile", DriveServer.TempFile(title, content), "Title", title, "Description", "about " + title));
			Assert.Equal("TRUE", row["Success"]);
			return row["Id"];
		}

		private static Dictionary<string, string> Resource(string id)
		{
			return Assert.Single(Exec("ListResources", "Id", id));
		}

		[Fact]
		public void UploadFileCreatesTheFileWithItsContentAndProperties()
		{
			// "a,b\r\n1,2\r\n" is 10 bytes, hence Size "10". MIMEType and Extension follow the
			// ".csv" title.
			string id = Upload("report.csv", Encoding.UTF8.GetBytes("a,b\r\n1,2\r\n"));
			var row = Resource(id);
			Assert.Equal("report.csv", row["Title"]);
			Assert.Equal("about report.csv", row["Description"]);
			Assert.Equal("text/csv", row["MIMEType"]);
			Assert.Equal("csv", row["Extension"]);
			Assert.Equal("10", row["Size"]);
			Assert.Equal("FALSE", row["Folder"]);
			Assert.Equal("TRUE", row["ParentIsRoot"]);
			// A file that is not a folder has null ChildIds.
			Assert.Null(row["ChildIds"]);
			string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "gone.csv");
			// The directory does not exist either; the message gives the path exactly as passed.
			Assert.Equal("LocalFile does not exist: " + missing, Assert.Throws<ComponentException>(() => Exec("UploadFile", "LocalFile", missing, "Title", "gone.csv")).Message);
		}

		[Fact]
		public void ListResourcesGivesOneRowPerMatchingFile()
		{
			string tag = Guid.NewGuid().ToString("N");
			string first = Upload(tag + "-a.txt", new byte[] { 1, 2, 3 });
			string second = Upload(tag + "-b.pdf", new byte[] { 4, 5 });
			var rows = Exec("ListResources", "Query", "title contains '" + tag + "'");
			Assert.Equal(2, rows.Count);
			// Rows come back in upload order.
			Assert.Equal(new[] { first, second }, new[] { rows[0]["Id"], rows[1]["Id"] });
			Assert.Equal("application/pdf", rows[1]["MIMEType"]);
			Assert.Equal("2", rows[1]["Size"]);
			// An empty NextPageToken marks the last page.
			Assert.Equal("", rows[1]["NextPageToken"]);
		}

		[Fact]
		public void ListResourcesPagesWithMaxResultsAndNextPageToken()
		{
			string tag = Guid.NewGuid().ToString("N");
			for (int i = 0; i < 3; i++)
			{
				Upload(tag + i + ".txt", new byte[] { (byte)i });
			}
			string query = "title contains '" + tag + "'";
			var first = Exec("ListResources", "Query", query, "MaxResults", "2");
			Assert.Equal(2, first.Count);
			// The token is taken from the last row of the page.
			string token = first[1]["NextPageToken"];
			Assert.NotEqual("", token);
			// Three files at 2 per page leave a single row on the second page.
			var last = Assert.Single(Exec("ListResources", "Query", query, "MaxResults", "2", "NextPageToken", token));
			Assert.Equal(tag + "2.txt", last["Title"]);
			Assert.Equal("", last["NextPageToken"]);
		}

		[Fact]
		public void DownloadFileWritesTheSameBytesToTheLocalFileOrReturnsThemEncoded()
		{
			// A zero byte, 255, CR LF, a quote and a backslash: any text conversion or escaping on
			// either download path would change these bytes.
			byte[] content = { 0, 255, 13, 10, 34, 92 };
			string id = Upload("blob.bin", content);
			// The target goes in the same temp directory that TempFile uses.
			string target = Path.Combine(Path.GetDirectoryName(DriveServer.TempFile("x", new byte[0])), "copy.bin");
			Assert.Equal("TRUE", Assert.Single(Exec("DownloadFile", "Id", id, "LocalFile", target))["Success"]);
			Assert.Equal(content, File.ReadAllBytes(target));
			// Without LocalFile, the content comes back base64-encoded in FileData.
			Assert.Equal(Convert.ToBase64String(content), Assert.Single(Exec("DownloadFile", "Id", id))["FileData"]);
		}

		[Fact]
		public void UpdateResourceChangesTitleDescriptionAndContent()
		{
			string id = Upload("draft.txt", Encoding.UTF8.GetBytes("old"));
			// Encoding NONE takes FileData as plain text: "new text" is 8 bytes. The quote and
			// backslash in the description must survive escaping in the request.
			var row = Assert.Single(Exec("UpdateResource", "Id", id, "Title", "final.txt", "Description", "the \"final\" text\\", "FileData", "new text", "Encoding", "NONE", "Starred", "TRUE"));
			Assert.Equal("TRUE", row["Success"]);
			var resource = Resource(id);
			Assert.Equal("final.txt", resource["Title"]);
			Assert.Equal("the \"final\" text\\", resource["Description"]);
			Assert.Equal("8", resource["Size"]);
			Assert.Equal("TRUE", resource["Starred"]);
		}

		[Fact]
		public void ListPermissionsGivesRoleTypeAndValue()
		{
			string id = Upload("shared.txt", new byte[] { 1 });
			// The permission is added on the server directly, not through an operation.
			DriveServer.Server.Drive.AddPermission(id, "writer", "group", "team@example.com");
			var rows = Exec("ListPermissions", "ResourceId", id);
			Assert.Equal(2, rows.Count);
			// The owner's permission comes first. Role and Type come back in upper case.
			Assert.Equal(new[] { "OWNER", "USER", "owner@example.com" }, new[] { rows[0]["Role"], rows[0]["Type"], rows[0]["Value"] });
			Assert.Equal(new[] { "WRITER", "GROUP", "team@example.com", id }, new[] { rows[1]["Role"], rows[1]["Type"], rows[1]["Value"], rows[1]["ResourceId"] });
		}

		[Fact]
		public void UpdatePermissionChangesTypeAndAdditionalRole()
		{
			string id = Upload("open.txt", new byte[] { 1 });
			string permission = DriveServer.Server.Drive.AddPermission(id, "reader", "user", "reader@example.com");
			Assert.Equal("TRUE", Assert.Single(Exec("UpdatePermission", "ResourceId", id, "PermissionId", permission, "Type", "anyone", "AdditionalRole", "commenter"))["Success"]);
			// Index 1, because row 0 is the owner's permission.
			var row = Exec("ListPermissions", "ResourceId", id)[1];
			Assert.Equal(permission, row["PermissionId"]);
			Assert.Equal("ANYONE", row["Type"]);
			Assert.Equal("commenter", row["AdditionalRoles"]);
		}

		[Fact]
		public void DeletePermissionRemovesIt()
		{
			string id = Upload("private.txt", new byte[] { 1 });
			string permission = DriveServer.Server.Drive.AddPermission(id, "reader", "user", "gone@example.com");
			Assert.Equal("TRUE", Assert.Single(Exec("DeletePermission", "ResourceId", id, "PermissionId", permission))["Success"]);
			// Only the owner's permission remains.
			Assert.Equal("OWNER", Assert.Single(Exec("ListPermissions", "ResourceId", id))["Role"]);
		}

		[Fact]
		public void MovetoTrashMarksTheResourceTrashed()
		{
			string id = Upload("old.txt", new byte[] { 1 });
			Assert.Equal("TRUE", Assert.Single(Exec("MovetoTrash", "Id", id))["Success"]);
			Assert.Equal("TRUE", Resource(id)["Trashed"]);
		}

		[Fact]
		public void RestoreFromTrashClearsTheTrashedFlag()
		{
			string id = Upload("back.txt", new byte[] { 1 });
			Exec("MovetoTrash", "Id", id);
			Assert.Equal("TRUE", Assert.Single(Exec("RestoreFromTrash", "Id", id))["Success"]);
			Assert.Equal("FALSE", Resource(id)["Trashed"]);
		}

		[Fact]
		public void DeleteResourceRemovesTheFile()
		{
			string id = Upload("temp.txt", new byte[] { 1 });
			Assert.Equal("TRUE", Assert.Single(Exec("DeleteResource", "Id", id))["Success"]);
			var error = Assert.Throws<ComponentException>(() => Exec("ListResources", "Id", id));
			Assert.Equal("File not found: " + id, error.Message);
		}

		[Fact]
		public void AMissingTokenIsRefused()
		{
			var missing = Assert.Throws<OperationException>(() => ExecAs(null, "ListResources"));
			// The refusal comes before any request is sent.
			Assert.Equal("You must supply the OAuthAccessToken.", missing.Detail());
		}

		[Fact]
		public void ListResourcesGivesAFolderItsChildren()
		{
			// FileData is base64 here, since no Encoding is given. "Parents#" is a list input that
			// can repeat.
			string folder = Assert.Single(Exec("UploadFile", "Title", "box", "MIMEType", "application/vnd.google-apps.folder", "FileData", "AA=="))["Id"];
			string first = Assert.Single(Exec("UploadFile", "Title", "in-a.txt", "FileData", "AQ==", "Parents#", folder))["Id"];
			string second = Assert.Single(Exec("UploadFile", "Title", "in-b.txt", "FileData", "Ag==", "Parents#", folder))["Id"];
			var row = Resource(folder);
			// ChildIds joins the children's Ids with ";" in upload order.
			Assert.Equal(new[] { "TRUE", first + ";" + second }, new[] { row["Folder"], row["ChildIds"] });
			Assert.EndsWith("/children/" + second, row["ChildLinks"]);
		}
	}
}
