using System;
using System.Collections.Generic;
using System.IO;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbProcessorTests : IDisposable
	{
		/// <summary>
		/// The unchecked cast is needed because the hex literal is larger than int.MaxValue and
		/// only its bit pattern matters. The same value is expected from ComponentException.Code()
		/// and from GetLastErrorCode().
		/// </summary>
		private const int CannotOpenFile = unchecked((int)0x80040408);
		/// <summary>
		/// xUnit builds a new instance for every test, so each test gets its own empty temporary
		/// company file, and Dispose removes it.
		/// </summary>
		private readonly string file = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(file);
		}

		private static string Envelope(string body)
		{
			return "<?xml version=\"1.0\"?><?qbxml version=\"13.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\">" + body + "</QBXMLMsgsRq></QBXML>";
		}

		private string Start(params string[] args)
		{
			return QbCompany.Start(null, args);
		}

		/// <summary>
		/// Each setting is split at '='. Only the text between the first and second '=' becomes the
		/// value.
		/// </summary>
		private List<AttributeItem> Raw(string body, params string[] settings)
		{
			AttributeItem input = new OpenAttributeItem();
			input.SetValue("rawxml", Envelope(body));
			input.SetValue("CompanyFile", file);
			foreach (string s in settings)
			{
				input.SetValue(s.Split('=')[0], s.Split('=')[1]);
			}
			QbCompany.Rows rows = new QbCompany.Rows();
			// Every record the operation emits lands in rows, in output order.
			new FmP().Run(new ScriptRunner(input, new SharedItems(), rows));
			return rows.All;
		}

		[Fact]
		public void TestConnectionFromTheStart()
		{
			Assert.Equal("success=True\n", Start("FyE", "companyfile=" + file));
		}

		[Fact]
		public void StoredProcedureRunsARawRequest()
		{
			string output = Start("FyF", "operationname=FmP", "CompanyFile=" + file, "rawxml=" + Envelope("<HostQueryRq/>"));
			Assert.Contains("qb:productname=", output);
			Assert.Contains("qb:supportedqbxmlversion=13.0\n", output);
		}

		[Fact]
		public void SupportedVersionIsTheNewestTheHostNames()
		{
			AttributeItem input = new OpenAttributeItem();
			SharedItems items = new SharedItems();
			items.GetItem("_connection").SetValue("companyfile", file);
			ScriptRunner context = new ScriptRunner(input, items, new QbCompany.Rows());
			RequestDefaults.AddConnectionSettings(context, input);
			RequestDefaults.AddQBXmlVersion(context, input);
			Assert.Equal("13.0", input.GetValue("qbxmlversion"));
		}

		[Fact]
		public void RawRequestsKeepRecordsAcrossRunsAndReportStatusErrors()
		{
			List<AttributeItem> added = Raw("<CustomerAddRq><CustomerAdd><Name>Acme</Name></CustomerAdd></CustomerAddRq>");
			string id = added[0].GetValue("qb:listid");
			Raw("<CustomerAddRq><CustomerAdd><Name>Other</Name></CustomerAdd></CustomerAddRq>");
			List<AttributeItem> found = Raw("<CustomerQueryRq><NameFilter><MatchCriterion>StartsWith</MatchCriterion><Name>ac</Name></NameFilter></CustomerQueryRq>");
			Assert.Single(found);
			Assert.Equal(id, found[0].GetValue("qb:listid"));
			Assert.Equal("Acme", found[0].GetValue("qb:fullname"));
			// EditSequence 0 no longer matches the stored record, so the change is refused with
			// status 3200 and not applied.
			RequestException stale = Assert.Throws<RequestException>(() => Raw("<CustomerModRq><CustomerMod><ListID>" + id + "</ListID><EditSequence>0</EditSequence><Name>B</Name></CustomerMod></CustomerModRq>"));
			Assert.Equal(3200, stale.Code());
		}

		[Fact]
		public void PointOfSaleModeGoesThroughItsProcessor()
		{
			Assert.Equal("success=True\n", Start("FyE", "companyfile=" + file, "qbpos=true", "qbposversion=12"));
			// Point of sale mode without qbposversion fails with 701 before any session opens.
			ComponentException unset = Assert.Throws<ComponentException>(() => Start("FyE", "companyfile=" + file, "qbpos=true"));
			Assert.Equal(701, unset.Code());
		}

		[Fact]
		public void ProcessorErrorsComeBackWithTheirCodes()
		{
			string missing = file + ".absent";
			ComponentException error = Assert.Throws<ComponentException>(() => Start("FyE", "companyfile=" + missing));
			Assert.Equal(CannotOpenFile, error.Code());

			DesktopRequestProcessor desktop = new DesktopRequestProcessor();
			// BeginSession does not throw when it fails. It returns an empty ticket and keeps the
			// code until ClearError resets it to 0.
			desktop.OpenConnection("", "test");
			Assert.Equal("", desktop.BeginSession(missing, 1));
			Assert.Equal(CannotOpenFile, desktop.GetLastErrorCode());
			desktop.ClearError();
			Assert.Equal(0, desktop.GetLastErrorCode());

			PointOfSaleRequestProcessor pos = new PointOfSaleRequestProcessor();
			pos.SetPointOfSaleVersion("12");
			pos.OpenConnection("", "test");
			Assert.Equal("", pos.BeginSession(missing, 1));
			Assert.Equal(CannotOpenFile, pos.GetLastErrorCode());
			Assert.Contains("could not be opened", pos.GetLastErrorMessage());
		}
	}
}
