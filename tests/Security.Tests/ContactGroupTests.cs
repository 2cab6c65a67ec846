using System.Linq;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The ContactGroups table: INSERT, SELECT (list and by Id), UPDATE and DELETE on the contact
	/// groups feed, MaxItems paging over start-index pages, and the refusals.
	/// </summary>
	public class ContactGroupTests
	{
		private static string Create(string title)
		{
			// The content is "about " plus the title, so tests can check that an UPDATE leaves it
			// alone.
			return Assert.Single(DriveServer.Run("INSERT INTO ContactGroups (Title, Content) VALUES (@p0, @p1)", title, "about " + title))["Id"];
		}

		[Fact]
		public void InsertCreatesGroupsThatSelectListsAndGets()
		{
			string friends = Create("Friends"), family = Create("Family");
			// The Id is a feed URL under /base/, and the editlink is the same URL with /full/ in
			// its place.
			Assert.Contains("/base/", friends);
			var rows = DriveServer.Run("SELECT * FROM ContactGroups");
			Assert.Equal("Friends", rows.Single(r => r["Id"] == friends)["Title"]);
			Assert.Equal("about Family", rows.Single(r => r["Id"] == family)["Content"]);
			var row = Assert.Single(DriveServer.Run("SELECT Title, editlink FROM ContactGroups WHERE Id = @p0", family));
			Assert.Equal(new[] { "Family", family.Replace("/base/", "/full/") }, new[] { row["Title"], row["editlink"] });
		}

		[Fact]
		public void UpdateChangesTheTitleAndDeleteRemovesTheGroup()
		{
			string id = Create("Club");
			var updated = Assert.Single(DriveServer.Run("UPDATE ContactGroups SET Title = @p0 WHERE Id = @p1", "Chess club", id));
			// The UPDATE sets only Title; Content is carried over unchanged.
			Assert.Equal(new[] { "Chess club", "about Club" }, new[] { updated["Title"], updated["Content"] });
			Assert.Single(DriveServer.Run("DELETE FROM ContactGroups WHERE Id = @p0", id));
			Assert.DoesNotContain(DriveServer.Run("SELECT * FROM ContactGroups"), r => r["Id"] == id);
			// A deleted group fetched by Id gives the service's "Group not found" message.
			Assert.Contains("Group not found", Assert.Throws<ComponentException>(() => DriveServer.Run("SELECT * FROM ContactGroups WHERE Id = @p0", id)).Message);
		}

		[Fact]
		public void MaxItemsCapsTheRowsFollowedAcrossPages()
		{
			Create("A");
			Create("B");
			Create("C");
			// Groups made by other tests are counted too, so the paged counts below are compared
			// with this full total.
			int all = DriveServer.Run("SELECT * FROM ContactGroups").Count;
			// MaxResults 1 pages through start-index one group at a time and still returns every
			// group.
			Assert.Equal(all, DriveServer.Run("SELECT * FROM ContactGroups WHERE MaxResults = @p0", "1").Count);
			// MaxItems 3 stops after three rows, on the second page of 2.
			Assert.Equal(3, DriveServer.Run("SELECT * FROM ContactGroups WHERE MaxResults = @p0 AND MaxItems = @p1", "2", "3").Count);
		}

		[Fact]
		public void RefusalsComeBackAsTheirMessages()
		{
			// Title is required on INSERT; Id is required on UPDATE and DELETE.
			Assert.Contains("must specify a Title", Assert.Throws<OperationException>(() => DriveServer.Run("INSERT INTO ContactGroups (Content) VALUES (@p0)", "x")).Message);
			Assert.Contains("must specify the Id of the contact group", Assert.Throws<OperationException>(() => DriveServer.Run("UPDATE ContactGroups SET Title = @p0 WHERE Content = @p1", "x", "y")).Message);
			Assert.Contains("must specify the Id of the contact group", Assert.Throws<OperationException>(() => DriveServer.Run("DELETE FROM ContactGroups WHERE Title = @p0", "y")).Message);
		}
	}
}
