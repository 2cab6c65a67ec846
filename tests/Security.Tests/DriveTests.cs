using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The ten Drive operations, each run by name through the engine against the stand-in server.
	/// </summary>
	public class DriveTests
	{
		private static List<SM> Exec(string operation, params string[] inputs)
		{
			return ExecAs(DriveServer.Token, operation, inputs);
		}

		private static List<SM> ExecAs(string token, string operation, params string[] inputs)
		{
			var unused = DriveServer.Server;
			var values = new SM();
			for (int i = 0; i < inputs.Length; i += 2)
			{
				values.kN(inputs[i], inputs[i + 1]);
			}
			var language = new Hk();
			if (token != null)
			{
				language.Ek("_connection").kN("OAuthAccessToken", token);
			}
			return OperationRegistry.Run(operation, values, language);
		}

		private static string Upload(string title, byte[] content)
		{
			var row = Assert.Single(Exec("UploadFile", "LocalFile", DriveServer.TempFile(title, content), "Title", title, "Description", "about " + title));
			Assert.Equal("TRUE", row.kq("Success"));
			return row.kq("Id");
		}

		private static SM Resource(string id)
		{
			return Assert.Single(Exec("ListResources", "Id", id));
		}

		[Fact]
		public void UploadFileCreatesTheFileWithItsContentAndProperties()
		{
			string id = Upload("report.csv", Encoding.UTF8.GetBytes("a,b\r\n1,2\r\n"));
			var row = Resource(id);
			Assert.Equal("report.csv", row.kq("Title"));
			Assert.Equal("about report.csv", row.kq("Description"));
			Assert.Equal("text/csv", row.kq("MIMEType"));
			Assert.Equal("csv", row.kq("Extension"));
			Assert.Equal("10", row.kq("Size"));
			Assert.Equal("FALSE", row.kq("Folder"));
		}

		[Fact]
		public void ListResourcesGivesOneRowPerMatchingFile()
		{
			string tag = Guid.NewGuid().ToString("N");
			string first = Upload(tag + "-a.txt", new byte[] { 1, 2, 3 });
			string second = Upload(tag + "-b.pdf", new byte[] { 4, 5 });
			var rows = Exec("ListResources", "Query", "title contains '" + tag + "'");
			Assert.Equal(2, rows.Count);
			Assert.Equal(new[] { first, second }, new[] { rows[0].kq("Id"), rows[1].kq("Id") });
			Assert.Equal("application/pdf", rows[1].kq("MIMEType"));
			Assert.Equal("2", rows[1].kq("Size"));
			Assert.Equal("", rows[1].kq("NextPageToken"));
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
			string token = first[1].kq("NextPageToken");
			Assert.NotEqual("", token);
			var last = Assert.Single(Exec("ListResources", "Query", query, "MaxResults", "2", "NextPageToken", token));
			Assert.Equal(tag + "2.txt", last.kq("Title"));
			Assert.Equal("", last.kq("NextPageToken"));
		}

		[Fact]
		public void DownloadFileWritesTheSameBytesToTheLocalFileOrReturnsThemEncoded()
		{
			byte[] content = { 0, 255, 13, 10, 34, 92 };
			string id = Upload("blob.bin", content);
			string target = Path.Combine(Path.GetDirectoryName(DriveServer.TempFile("x", new byte[0])), "copy.bin");
			Assert.Equal("TRUE", Assert.Single(Exec("DownloadFile", "Id", id, "LocalFile", target)).kq("Success"));
			Assert.Equal(content, File.ReadAllBytes(target));
			Assert.Equal(Convert.ToBase64String(content), Assert.Single(Exec("DownloadFile", "Id", id)).kq("FileData"));
		}

		[Fact]
		public void UpdateResourceChangesTitleDescriptionAndContent()
		{
			string id = Upload("draft.txt", Encoding.UTF8.GetBytes("old"));
			var row = Assert.Single(Exec("UpdateResource", "Id", id, "Title", "final.txt", "Description", "the \"final\" text\\", "FileData", "new text", "Encoding", "NONE", "Starred", "TRUE"));
			Assert.Equal("TRUE", row.kq("Success"));
			var resource = Resource(id);
			Assert.Equal("final.txt", resource.kq("Title"));
			Assert.Equal("the \"final\" text\\", resource.kq("Description"));
			Assert.Equal("8", resource.kq("Size"));
			Assert.Equal("TRUE", resource.kq("Starred"));
		}

		[Fact]
		public void ListPermissionsGivesRoleTypeAndValue()
		{
			string id = Upload("shared.txt", new byte[] { 1 });
			DriveServer.Server.Drive.AddPermission(id, "writer", "group", "team@example.com");
			var rows = Exec("ListPermissions", "ResourceId", id);
			Assert.Equal(2, rows.Count);
			Assert.Equal(new[] { "OWNER", "USER", "owner@example.com" }, new[] { rows[0].kq("Role"), rows[0].kq("Type"), rows[0].kq("Value") });
			Assert.Equal(new[] { "WRITER", "GROUP", "team@example.com", id }, new[] { rows[1].kq("Role"), rows[1].kq("Type"), rows[1].kq("Value"), rows[1].kq("ResourceId") });
		}

		[Fact]
		public void UpdatePermissionChangesTypeAndAdditionalRole()
		{
			string id = Upload("open.txt", new byte[] { 1 });
			string permission = DriveServer.Server.Drive.AddPermission(id, "reader", "user", "reader@example.com");
			Assert.Equal("TRUE", Assert.Single(Exec("UpdatePermission", "ResourceId", id, "PermissionId", permission, "Type", "anyone", "AdditionalRole", "commenter")).kq("Success"));
			var row = Exec("ListPermissions", "ResourceId", id)[1];
			Assert.Equal(permission, row.kq("PermissionId"));
			Assert.Equal("ANYONE", row.kq("Type"));
			Assert.Equal("commenter", row.kq("AdditionalRoles"));
		}

		[Fact]
		public void DeletePermissionRemovesIt()
		{
			string id = Upload("private.txt", new byte[] { 1 });
			string permission = DriveServer.Server.Drive.AddPermission(id, "reader", "user", "gone@example.com");
			Assert.Equal("TRUE", Assert.Single(Exec("DeletePermission", "ResourceId", id, "PermissionId", permission)).kq("Success"));
			Assert.Equal("OWNER", Assert.Single(Exec("ListPermissions", "ResourceId", id)).kq("Role"));
		}

		[Fact]
		public void MovetoTrashMarksTheResourceTrashed()
		{
			string id = Upload("old.txt", new byte[] { 1 });
			Assert.Equal("TRUE", Assert.Single(Exec("MovetoTrash", "Id", id)).kq("Success"));
			Assert.Equal("TRUE", Resource(id).kq("Trashed"));
		}

		[Fact]
		public void RestoreFromTrashClearsTheTrashedFlag()
		{
			string id = Upload("back.txt", new byte[] { 1 });
			Exec("MovetoTrash", "Id", id);
			Assert.Equal("TRUE", Assert.Single(Exec("RestoreFromTrash", "Id", id)).kq("Success"));
			Assert.Equal("FALSE", Resource(id).kq("Trashed"));
		}

		[Fact]
		public void DeleteResourceRemovesTheFile()
		{
			string id = Upload("temp.txt", new byte[] { 1 });
			Assert.Equal("TRUE", Assert.Single(Exec("DeleteResource", "Id", id)).kq("Success"));
			var error = Assert.Throws<Xln>(() => Exec("ListResources", "Id", id));
			Assert.Equal("File not found: " + id, error.Message);
		}

		[Fact]
		public void AWrongOrMissingTokenFailsWithTheCodesOwnErrors()
		{
			var denied = Assert.Throws<Xln>(() => ExecAs("not-the-token", "ListResources"));
			Assert.Equal(602, denied.code);
			Assert.Equal("Invalid Credentials", denied.Message);
			var missing = Assert.Throws<rb>(() => ExecAs(null, "ListResources"));
			Assert.Equal("You must supply the OAuthAccessToken.", missing.P());
		}
	}
}
