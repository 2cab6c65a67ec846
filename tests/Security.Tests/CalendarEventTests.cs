using System.Linq;
using rgo150k;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// The CalendarEvents table on a calendar of its own per test: INSERT, SELECT (list and by Id),
	/// UPDATE and DELETE, the script's date rules (all-day events), MaxItems paging and its refusals.
	/// </summary>
	public class CalendarEventTests
	{
		/// <summary>
		/// Each test makes its own calendar, so the CalendarId-filtered selects see only that
		/// test's events and exact counts such as 2 or 5 hold.
		/// </summary>
		private static string NewCalendar()
		{
			return Assert.Single(DriveServer.Run("INSERT INTO Calendars (Summary) VALUES (@p0)", "Events"))["Id"];
		}

		/// <summary>
		/// Returns the Id the INSERT reports; Assert.Single fails if the INSERT gives back anything
		/// but one row.
		/// </summary>
		private static string Insert(string calendar, string summary, string start, string end)
		{
			return Assert.Single(DriveServer.Run("INSERT INTO CalendarEvents (CalendarId, Summary, StartDateTime, EndDateTime) VALUES (@p0, @p1, @p2, @p3)", calendar, summary, start, end))["Id"];
		}

		[Fact]
		public void InsertedEventsComeBackWithTheirDatesNormalised()
		{
			string calendar = NewCalendar();
			// Date-only start and end make an all-day event. List columns take "; "-separated
			// values, and the two reminder lists must be the same length.
			string party = Assert.Single(DriveServer.Run("INSERT INTO CalendarEvents (CalendarId, Summary, StartDateTime, EndDateTime, AttendeesEmails, ReminderOverrideMethods, ReminderOverrideMinutes) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", calendar, "Party", "2026-12-24", "2026-12-25", "a@b.c; d@e.f", "email; popup", "30; 10"))["Id"];
			// The start has a space and no seconds, and the end has an offset. Read back, the
			// start becomes "2026-12-01T10:00:00" with no offset added, while the end keeps its
			// "+01:00".
			string meeting = Insert(calendar, "Meeting", "2026-12-01 10:00", "2026-12-01T11:30:00+01:00");
			var rows = DriveServer.Run("SELECT * FROM CalendarEvents WHERE CalendarId = @p0", calendar);
			Assert.Equal(2, rows.Count);
			var allDay = rows.Single(r => r["Id"] == party);
			// An all-day event gives StartDate as written and StartDateTime as midnight of that
			// day.
			Assert.Equal(new[] { "2026-12-24", "2026-12-24T00:00:00", "TRUE" }, new[] { allDay["StartDate"], allDay["StartDateTime"], allDay["AllDayEvent"] });
			Assert.Equal("a@b.c; d@e.f", allDay["AttendeesEmails"]);
			Assert.Equal("30; 10", allDay["ReminderOverrideMinutes"]);
			Assert.Equal(calendar, allDay["CalendarId"]);
			var timed = rows.Single(r => r["Id"] == meeting);
			// A timed event in the list select carries StartDate as null rather than as an empty
			// string.
			Assert.Equal(new[] { null, "2026-12-01T10:00:00", "2026-12-01T11:30:00+01:00", "FALSE" }, new[] { timed["StartDate"], timed["StartDateTime"], timed["EndDateTime"], timed["AllDayEvent"] });
		}

		[Fact]
		public void AllDayEventFalseKeepsMidnightTimes()
		{
			string calendar = NewCalendar();
			// Stating AllDayEvent "false" keeps date-only values as timed events at midnight.
			string id = Assert.Single(DriveServer.Run("INSERT INTO CalendarEvents (CalendarId, Summary, StartDateTime, EndDateTime, AllDayEvent) VALUES (@p0, @p1, @p2, @p3, @p4)", calendar, "Night", "2026-12-24", "2026-12-25", "false"))["Id"];
			var row = Assert.Single(DriveServer.Run("SELECT * FROM CalendarEvents WHERE CalendarId = @p0 AND Id = @p1", calendar, id));
			// The select by Id leaves the StartDate key out of the row altogether, unlike the list
			// select above, which holds it as null.
			Assert.False(row.ContainsKey("StartDate"));
			Assert.Equal(new[] { "2026-12-24T00:00:00", "FALSE" }, new[] { row["StartDateTime"], row["AllDayEvent"] });
		}

		[Fact]
		public void AttendeesAggregateGivesAllAttendeeFields()
		{
			string calendar = NewCalendar();
			// AttendeesAggregate takes bare <row> elements without a root. Each row's
			// AttendeesEmail is joined into AttendeesEmails with "; ".
			var row = Assert.Single(DriveServer.Run("INSERT INTO CalendarEvents (CalendarId, Summary, StartDate, EndDate, AttendeesAggregate) VALUES (@p0, @p1, @p2, @p3, @p4)", calendar, "Talk", "2026-11-02", "2026-11-03",
				"<row><AttendeesEmail>x@y.z</AttendeesEmail><AttendeesOptional>true</AttendeesOptional></row><row><AttendeesEmail>q@r.s</AttendeesEmail></row>"));
			Assert.Equal("x@y.z; q@r.s", row["AttendeesEmails"]);
			// Read back, the same rows come wrapped in an <AttendeesAggregate> root element.
			Assert.Equal("<AttendeesAggregate><row><AttendeesEmail>x@y.z</AttendeesEmail><AttendeesOptional>true</AttendeesOptional></row><row><AttendeesEmail>q@r.s</AttendeesEmail></row></AttendeesAggregate>", row["AttendeesAggregate"]);
			// An element inside a row that is not an attendee column is refused by its name.
			Assert.Contains("no column named Phone", Assert.Throws<OperationException>(() => DriveServer.Run("INSERT INTO CalendarEvents (CalendarId, AttendeesAggregate) VALUES (@p0, @p1)", calendar, "<row><Phone>1</Phone></row>")).Message);
		}

		[Fact]
		public void MaxItemsCapsTheRowsFollowedAcrossPages()
		{
			string calendar = NewCalendar();
			for (int day = 1; day <= 5; day++)
			{
				Insert(calendar, "Day " + day, "2026-10-0" + day + "T09:00:00Z", "2026-10-0" + day + "T10:00:00Z");
			}
			// MaxResults only sets the page size: all 5 events come back, over pages of 2.
			Assert.Equal(5, DriveServer.Run("SELECT * FROM CalendarEvents WHERE CalendarId = @p0 AND MaxResults = @p1", calendar, "2").Count);
			// MaxItems 3 stops partway through the second page. OrderBy startTime makes those
			// three Day 1 to Day 3.
			var rows = DriveServer.Run("SELECT Summary FROM CalendarEvents WHERE CalendarId = @p0 AND MaxResults = @p1 AND MaxItems = @p2 AND OrderBy = @p3", calendar, "2", "3", "startTime");
			Assert.Equal(new[] { "Day 1", "Day 2", "Day 3" }, rows.Select(r => r["Summary"]));
			// Days 1 to 3 end before TimeMin, so only Days 4 and 5 remain.
			Assert.Equal(new[] { "Day 4", "Day 5" }, DriveServer.Run("SELECT Summary FROM CalendarEvents WHERE CalendarId = @p0 AND TimeMin = @p1", calendar, "2026-10-03T12:00:00Z").Select(r => r["Summary"]));
			// Query matches regardless of case, and "day 2" matches no other summary.
			Assert.Equal("Day 2", Assert.Single(DriveServer.Run("SELECT Summary FROM CalendarEvents WHERE CalendarId = @p0 AND Query = @p1", calendar, "day 2"))["Summary"]);
		}

		[Fact]
		public void UpdateChangesTheEventAndDeleteRemovesIt()
		{
			string calendar = NewCalendar();
			string keep = Insert(calendar, "Keep", "2026-09-01T09:00:00Z", "2026-09-01T10:00:00Z");
			string drop = Insert(calendar, "Drop", "2026-09-02T09:00:00Z", "2026-09-02T10:00:00Z");
			// UPDATE returns the whole event; columns not in the SET, such as StartDateTime, keep
			// their values.
			var updated = Assert.Single(DriveServer.Run("UPDATE CalendarEvents SET Summary = @p0, Location = @p1 WHERE CalendarId = @p2 AND Id = @p3", "Kept", "Room 1", calendar, keep));
			Assert.Equal(new[] { "Kept", "Room 1", "2026-09-01T09:00:00Z" }, new[] { updated["Summary"], updated["Location"], updated["StartDateTime"] });
			Assert.Single(DriveServer.Run("DELETE FROM CalendarEvents WHERE CalendarId = @p0 AND Id = @p1", calendar, drop));
			Assert.Equal(new[] { keep }, DriveServer.Run("SELECT Id FROM CalendarEvents WHERE CalendarId = @p0", calendar).Select(r => r["Id"]));
			// A deleted event fetched by Id is a service error (ComponentException), not an empty
			// result.
			Assert.Contains("Not Found", Assert.Throws<ComponentException>(() => DriveServer.Run("SELECT * FROM CalendarEvents WHERE CalendarId = @p0 AND Id = @p1", calendar, drop)).Message);
		}

		[Fact]
		public void WithoutACalendarIdTheEventsAreThoseOfTheUsersPrimaryCalendar()
		{
			// With no CalendarId, the connection's Email picks the calendar. A GUID summary makes
			// the Query match only this event.
			string connection = "OAuth Access Token=" + DriveServer.Token + ";Email=" + DriveServer.Email, summary = System.Guid.NewGuid().ToString("N");
			string id = Assert.Single(DriveServer.Sql(connection, "INSERT INTO CalendarEvents (Summary, StartDateTime, EndDateTime) VALUES (@p0, '2026-08-01T09:00:00Z', '2026-08-01T10:00:00Z')", summary))["Id"];
			var row = Assert.Single(DriveServer.Sql(connection, "SELECT Id, CalendarId FROM CalendarEvents WHERE Query = @p0", summary));
			Assert.Equal(new[] { id, DriveServer.Email }, new[] { row["Id"], row["CalendarId"] });
		}

		[Fact]
		public void TheScriptRefusesWhatItCannotDo()
		{
			// The script's own refusals come back as OperationException, not as service errors.
			Assert.Contains("must specify the Id (event Id) of the event you want to update", Assert.Throws<OperationException>(() => DriveServer.Run("UPDATE CalendarEvents SET Summary = @p0 WHERE CalendarId = @p1", "x", "c")).Message);
			Assert.Contains("must specify the Id (event Id) of the event you want to delete", Assert.Throws<OperationException>(() => DriveServer.Run("DELETE FROM CalendarEvents WHERE CalendarId = @p0", "c")).Message);
			// Two methods against one minute value.
			Assert.Contains("same number of ReminderMethods and ReminderMinutes", Assert.Throws<OperationException>(() => DriveServer.Run("INSERT INTO CalendarEvents (CalendarId, ReminderOverrideMethods, ReminderOverrideMinutes) VALUES (@p0, @p1, @p2)", "c", "email; popup", "10")).Message);
			// The connection here has no Email and the select has no CalendarId, so there is no
			// calendar to read.
			Assert.Contains("either specify the Email in the connection string or the calendar Id", Assert.Throws<OperationException>(() => DriveServer.Run("SELECT * FROM CalendarEvents")).Message);
		}
	}
}
