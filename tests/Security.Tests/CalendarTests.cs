using System.Linq;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The Calendars table: INSERT creates a calendar, SELECT lists or gets the calendar list,
	/// UPDATE changes the calendar or its list entry, DELETE takes it off the list.
	/// </summary>
	public class CalendarTests
	{
		/// <summary>
		/// The description is "about " plus the summary, so a test can check it was stored with the
		/// calendar.
		/// </summary>
		private static string Create(string summary)
		{
			return Assert.Single(DriveServer.Run("INSERT INTO Calendars (Summary, Description) VALUES (@p0, @p1)", summary, "about " + summary))["Id"];
		}

		[Fact]
		public void InsertCreatesCalendarsThatSelectLists()
		{
			string first = Create("Team"), second = Create("Holidays");
			// Calendars from other tests are in this list too, so rows are picked by Id instead of
			// being counted.
			var rows = DriveServer.Run("SELECT * FROM Calendars");
			Assert.Equal("Team", rows.Single(r => r["Id"] == first)["Summary"]);
			Assert.Equal("about Holidays", rows.Single(r => r["Id"] == second)["Description"]);
			// The creator of a calendar holds the owner role on it.
			Assert.Equal("owner", rows.Single(r => r["Id"] == second)["AccessRole"]);
		}

		[Fact]
		public void SelectByIdGetsOneCalendar()
		{
			string id = Create("Rota");
			var row = Assert.Single(DriveServer.Run("SELECT Id, Summary FROM Calendars WHERE Id = @p0", id));
			Assert.Equal("Rota", row["Summary"]);
		}

		[Fact]
		public void UpdateChangesTheSummaryOrTheListEntry()
		{
			string id = Create("Draft");
			Assert.Equal("Final", Assert.Single(DriveServer.Run("UPDATE Calendars SET Summary = @p0 WHERE Id = @p1", "Final", id))["Summary"]);
			// ColorId and the reminders belong to the list entry. They are set in a statement of
			// their own, because mixing them with calendar fields such as Summary is refused (see
			// the last test).
			var entry = Assert.Single(DriveServer.Run("UPDATE Calendars SET ColorId = @p0, ReminderMethods = @p1, ReminderMinutes = @p2 WHERE Id = @p3", "7", "email; popup", "30; 10", id));
			Assert.Equal("7", entry["ColorId"]);
			Assert.Equal("email; popup", entry["ReminderMethods"]);
			Assert.Equal("30; 10", entry["ReminderMinutes"]);
			// Changing the list entry left the Summary set by the first UPDATE.
			Assert.Equal("Final", Assert.Single(DriveServer.Run("SELECT * FROM Calendars WHERE Id = @p0", id))["Summary"]);
		}

		[Fact]
		public void DeleteTakesTheCalendarOffTheListAndInsertByIdPutsItBack()
		{
			string id = Create("Old");
			// DELETE takes the calendar off the list; afterwards a SELECT by Id reports Not Found.
			Assert.Single(DriveServer.Run("DELETE FROM Calendars WHERE Id = @p0", id));
			Assert.DoesNotContain(DriveServer.Run("SELECT * FROM Calendars"), r => r["Id"] == id);
			Assert.Contains("Not Found", Assert.Throws<ComponentException>(() => DriveServer.Run("SELECT * FROM Calendars WHERE Id = @p0", id)).Message);
			// INSERT with an existing Id puts the calendar back on the list. Summary is the
			// calendar's own and SummaryOverride belongs to the list entry.
			var back = Assert.Single(DriveServer.Run("INSERT INTO Calendars (Id, SummaryOverride) VALUES (@p0, @p1)", id, "Archive"));
			Assert.Equal(new[] { "Old", "Archive" }, new[] { back["Summary"], back["SummaryOverride"] });
		}

		[Fact]
		public void MaxItemsCapsTheRowsAcrossPages()
		{
			Create("One");
			Create("Two");
			Create("Three");
			// With pages of 1, MaxItems 3 still stops at exactly 3 rows.
			Assert.Equal(3, DriveServer.Run("SELECT * FROM Calendars WHERE MaxResults = @p0 AND MaxItems = @p1", "1", "3").Count);
			// MaxItems alone caps the rows even though more calendars exist.
			Assert.Equal(2, DriveServer.Run("SELECT * FROM Calendars WHERE MaxItems = @p0", "2").Count);
		}

		[Fact]
		public void TheScriptRefusesWhatItCannotDo()
		{
			Assert.Contains("must specify a calendar Id to update", Assert.Throws<OperationException>(() => DriveServer.Run("UPDATE Calendars SET Summary = @p0 WHERE Summary = @p1", "x", "y")).Message);
			Assert.Contains("must specify a calendar Id to delete", Assert.Throws<OperationException>(() => DriveServer.Run("DELETE FROM Calendars WHERE Summary = @p0", "y")).Message);
			// Id is the only column a Calendars SELECT may filter on.
			Assert.Contains("Only filtering by Id", Assert.Throws<OperationException>(() => DriveServer.Run("SELECT * FROM Calendars WHERE Summary = @p0", "y")).Message);
			// Reminders live on the list entry, which an INSERT cannot set.
			Assert.Contains("cannot set reminders when creating", Assert.Throws<OperationException>(() => DriveServer.Run("INSERT INTO Calendars (Summary, ReminderMethods) VALUES (@p0, @p1)", "x", "email")).Message);
			Assert.Contains("either one of the following combinations", Assert.Throws<OperationException>(() => DriveServer.Run("UPDATE Calendars SET Summary = @p0, Hidden = @p1 WHERE Id = @p2", "x", "true", "c")).Message);
			// Two methods against one minute value, the same rule as for events.
			Assert.Contains("same number of ReminderMethods and ReminderMinutes", Assert.Throws<OperationException>(() => DriveServer.Run("UPDATE Calendars SET ReminderMethods = @p0, ReminderMinutes = @p1 WHERE Id = @p2", "email; popup", "10", "c")).Message);
		}
	}
}
