using System;
using System.Collections.Generic;
using System.IO;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbProcessorTests : IDisposable
	{
		private const int CannotOpenFile = unchecked((int)0x80040408);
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

		private List<tu> Raw(string body, params string[] settings)
		{
			tu input = new tE();
			input.dK("rawxml", Envelope(body));
			input.dK("CompanyFile", file);
			foreach (string s in settings)
			{
				input.dK(s.Split('=')[0], s.Split('=')[1]);
			}
			QbCompany.Rows rows = new QbCompany.Rows();
			new FmP().K(new ly(input, new tk(), rows));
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
			tu input = new tE();
			tk items = new tk();
			items.a("_connection").dK("companyfile", file);
			ly context = new ly(input, items, new QbCompany.Rows());
			FFi.n(context, input);
			FFi.f(context, input);
			Assert.Equal("13.0", input.dv("qbxmlversion"));
		}

		[Fact]
		public void RawRequestsKeepRecordsAcrossRunsAndReportStatusErrors()
		{
			List<tu> added = Raw("<CustomerAddRq><CustomerAdd><Name>Acme</Name></CustomerAdd></CustomerAddRq>");
			string id = added[0].dv("qb:listid");
			Raw("<CustomerAddRq><CustomerAdd><Name>Other</Name></CustomerAdd></CustomerAddRq>");
			List<tu> found = Raw("<CustomerQueryRq><NameFilter><MatchCriterion>StartsWith</MatchCriterion><Name>ac</Name></NameFilter></CustomerQueryRq>");
			Assert.Single(found);
			Assert.Equal(id, found[0].dv("qb:listid"));
			Assert.Equal("Acme", found[0].dv("qb:fullname"));
			FHE stale = Assert.Throws<FHE>(() => Raw("<CustomerModRq><CustomerMod><ListID>" + id + "</ListID><EditSequence>0</EditSequence><Name>B</Name></CustomerMod></CustomerModRq>"));
			Assert.Equal(3200, stale.S());
		}

		[Fact]
		public void PointOfSaleModeGoesThroughItsProcessor()
		{
			Assert.Equal("success=True\n", Start("FyE", "companyfile=" + file, "qbpos=true", "qbposversion=12"));
			FHm unset = Assert.Throws<FHm>(() => Start("FyE", "companyfile=" + file, "qbpos=true"));
			Assert.Equal(701, unset.S());
		}

		[Fact]
		public void ProcessorErrorsComeBackWithTheirCodes()
		{
			string missing = file + ".absent";
			FHm error = Assert.Throws<FHm>(() => Start("FyE", "companyfile=" + missing));
			Assert.Equal(CannotOpenFile, error.S());

			FoD desktop = new FoD();
			desktop.NG("", "test");
			Assert.Equal("", desktop.NF(missing, 1));
			Assert.Equal(CannotOpenFile, desktop.HP());
			desktop.Hy();
			Assert.Equal(0, desktop.HP());

			FPz pos = new FPz();
			pos.HN("12");
			pos.NG("", "test");
			Assert.Equal("", pos.NF(missing, 1));
			Assert.Equal(CannotOpenFile, pos.HP());
			Assert.Contains("could not be opened", pos.Hu());
		}
	}
}
