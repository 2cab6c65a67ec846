using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbSearchTests : IDisposable
	{
		private readonly string file = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(file);
		}

		private string Start(params string[] args)
		{
			return QbCompany.Start(file, args);
		}

		// adds a record through a raw request and returns its id
		private string Add(string kind, string body)
		{
			string rq = "<?xml version=\"1.0\"?><?qbxml version=\"13.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\"><" + kind + "AddRq><" + kind + "Add>" + body + "</" + kind + "Add></" + kind + "AddRq></QBXMLMsgsRq></QBXML>";
			// The first qb:listid or qb:txnid line gives the new id. "." stops at the newline, and
			// an empty string is returned when neither line is present.
			return Regex.Match(Start("FmP", "rawxml=" + rq), "qb:(?:list|txn)id=(.*)").Groups[1].Value;
		}

		private string Invoice(string customer, params string[] lines)
		{
			return Add("Invoice", "<CustomerRef><FullName>" + customer + "</FullName></CustomerRef>" + string.Concat(lines.Select(d => "<InvoiceLineAdd><Desc>" + d + "</Desc></InvoiceLineAdd>")));
		}

		private static string[] Values(string output, string name)
		{
			// Multiline makes ^ and $ match per line. Values come back in output order, and the
			// name is escaped so it matches literally.
			return Regex.Matches(output, "^" + Regex.Escape(name) + "=(.*)$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		}

		[Fact]
		public void SearchWithAFilterAndGetById()
		{
			Add("Customer", "<Name>Alice</Name>");
			string albert = Add("Customer", "<Name>Albert</Name>");
			Add("Customer", "<Name>Bob</Name>");
			// StartsWith "al" matches Alice and Albert despite the case difference, and results
			// keep the order they were added in.
			string found = Start("Fym", "entityname=Customer", "objecttype=KnownList", "name=al", "namematchtype=StartsWith");
			Assert.Equal(new[] { "Alice", "Albert" }, Values(found, "qb:name"));
			string got = Start("Fym", "entityname=Customer", "objecttype=KnownList", "id=" + albert);
			Assert.Equal(new[] { albert }, Values(got, "qb:id"));
			Assert.Equal(new[] { "Bob" }, Values(Start("qbSearchCustomer", "name=Bob"), "qb:fullname"));
			string list = Start("Fym", "entityname=Customers", "objecttype=List", "querytype=Customer");
			Assert.Equal(new[] { "Alice", "Albert", "Bob" }, Values(list, "qb:name"));
			// In list queries qb:id repeats qb:listid.
			Assert.Equal(Values(list, "qb:listid"), Values(list, "qb:id"));
		}

		[Fact]
		public void AStatementChargeIsSearchedAsACharge()
		{
			Add("Customer", "<Name>Ann</Name>");
			string id = Add("Charge", "<CustomerRef><FullName>Ann</FullName></CustomerRef><Amount>5.00</Amount>");
			// A record added as Charge is read back both as a statement charge and under
			// entityname StatementCharge.
			Assert.Equal(new[] { id }, Values(Start("qbGetStatementCharge", "id=" + id), "qb:id"));
			Assert.Equal(new[] { id }, Values(Start("Fym", "entityname=StatementCharge", "objecttype=KnownTransaction"), "qb:id"));
		}

		[Fact]
		public void PagesFollowRowsAtNext()
		{
			Add("Customer", "<Name>A</Name>");
			string i1 = Invoice("A", "a1", "b1");
			string i2 = Invoice("A", "a2");
			string i3 = Invoice("A", "a3");
			// Even with pagesize 1, this operation returns all four lines and no rows@next.
			string lines = Start("Fym", "entityname=Invoice", "objecttype=LineItem", "linekey=TxnLineID", "pagesize=1");
			Assert.Equal(new[] { "a1", "b1", "a2", "a3" }, Values(lines, "qb:desc"));
			Assert.Empty(Values(lines, "rows@next"));

			AttributeItem input = new OpenAttributeItem();
			input.SetValue("companyfile", file);
			input.SetValue("pagesize", "2");
			QbCompany.Rows rows = new QbCompany.Rows();
			QBEntityBase.operations.CreateOperation("qbSearchInvoice").Run(new ScriptRunner(input, new SharedItems(), rows));
			// With pagesize 2, qbSearchInvoice emits two records and then a third row with no
			// qb:id that carries rows@next.
			Assert.Equal(new[] { i1, i2, null }, rows.All.Select(r => r.GetValue("qb:id")));
			input.SetValue("rows@next", rows.All[2].GetValue("rows@next"));
			// rows is reused, so it is emptied before the next page.
			rows.All.Clear();
			QBEntityBase.operations.CreateOperation("qbSearchInvoice").Run(new ScriptRunner(input, new SharedItems(), rows));
			Assert.Equal(new[] { i3 }, rows.All.Select(r => r.GetValue("qb:id")));
			// Once the last page has been read, the same rows@next token is refused.
			Assert.Throws<QBOperationException>(() => QBEntityBase.operations.CreateOperation("qbSearchInvoice").Run(new ScriptRunner(input, new SharedItems(), rows)));
		}

		[Fact]
		public void DeletesByIdAndListsTheDeletedRows()
		{
			string a = Add("Customer", "<Name>A</Name>");
			string b = Add("Customer", "<Name>B</Name>");
			string i1 = Invoice("A", "x");
			string i2 = Invoice("A", "y");
			// KnownList and List, and KnownTransaction and Transaction, all delete by id. A delete
			// echoes only the id.
			Assert.Equal("id=" + a + "\n", Start("FFz", "entityname=Customer", "objecttype=KnownList", "id=" + a));
			Start("FFz", "entityname=Customer", "objecttype=List", "id=" + b);
			Start("FFz", "entityname=Invoice", "objecttype=KnownTransaction", "id=" + i1);
			Start("FFz", "entityname=Invoice", "objecttype=Transaction", "id=" + i2);
			Assert.Equal("", Start("qbSearchCustomer"));
			Assert.Equal("", Start("qbSearchInvoice"));
			// FyD lists deleted ids in the order they were deleted.
			Assert.Equal(new[] { i1, i2 }, Values(Start("FyD", "entityname=Invoice", "objecttype=KnownTransaction"), "id"));
			Assert.Equal(new[] { a, b }, Values(Start("FyD", "entityname=Customer", "objecttype=List"), "id"));
			RequestException missing = Assert.Throws<RequestException>(() => Start("FFz", "entityname=Invoice", "objecttype=KnownTransaction", "id=" + i1));
			// Deleting an already deleted transaction fails with status 3120.
			Assert.Equal(3120, missing.Code());
		}

		[Fact]
		public void DeletedRowsFromADateWithNoEnd()
		{
			string a = Add("Customer", "<Name>A</Name>");
			Start("FFz", "entityname=Customer", "objecttype=KnownList", "id=" + a);
			// A start date alone has no upper bound. A start after the deletion returns nothing.
			Assert.Equal(new[] { a }, Values(Start("FyD", "entityname=Customer", "objecttype=KnownList", "startmodifieddate=2001-01-01"), "id"));
			Assert.Equal("", Start("FyD", "entityname=Customer", "objecttype=KnownList", "startmodifieddate=2099-01-01"));
		}

		[Fact]
		public void LineItemDeletedRowsNameTheDeletedAndTheCurrentTransactions()
		{
			Add("Customer", "<Name>A</Name>");
			string gone = Invoice("A", "x");
			string kept = Invoice("A", "y", "z");
			Start("FFz", "entityname=Invoice", "objecttype=KnownTransaction", "id=" + gone);
			string output = Start("FyD", "entityname=Invoice", "objecttype=LineItem", "linekey=TxnLineID");
			// The deleted invoice and the kept one each appear once under Invoiceid, and deleteby
			// names that column.
			Assert.Equal(new[] { gone, kept }, Values(output, "Invoiceid"));
			Assert.Equal(new[] { "Invoiceid", "Invoiceid" }, Values(output, "deleteby"));
		}

		[Fact]
		public void MergesTwoCustomers()
		{
			string from = Add("Customer", "<Name>Old</Name>");
			string to = Add("Customer", "<Name>New</Name>");
			string invoice = Invoice("Old", "x");
			// The source is named and the target given by id. After the merge only New remains,
			// and the invoice's CustomerRef points at it.
			Assert.Equal("success=True\n", Start("Fyu", "Type=Customer", "MergeFromName=Old", "MergeToId=" + to));
			Assert.Equal(new[] { to }, Values(Start("qbSearchCustomer"), "qb:id"));
			Assert.Contains("<ListID>" + to + "</ListID>", Values(Start("qbGetInvoice", "id=" + invoice), "qb:customerref")[0]);
		}

		[Fact]
		public void ReportShapedSearchThroughFyk()
		{
			Add("ReportRow", "<RowType>TitleData</RowType><Column_Value>Name</Column_Value>");
			Add("ReportRow", "<RowType>DataRow</RowType><Column_Value>a</Column_Value><Column_Value>b</Column_Value>");
			// Rows are numbered from 1, and each Column_Value becomes ColumnValue1, ColumnValue2
			// and so on. A blank line separates records.
			Assert.Equal("id=1\nrowtype=TitleData\nColumnValue1=Name\n\nid=2\nrowtype=DataRow\nColumnValue1=a\nColumnValue2=b\n", Start("Fyk", "operationname=qbSearchReportRow"));
		}

		[Fact]
		public void RefusalsOfTheOperations()
		{
			Assert.Equal("The Id must be specified to perform a delete.", Assert.Throws<QBOperationException>(() => Start("FFz", "entityname=Customer", "objecttype=KnownList")).Message);
			Assert.Equal("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.", Assert.Throws<QBOperationException>(() => Start("FFz", "entityname=Customer", "objecttype=Other", "id=1")).Message);
			Assert.Equal("The ObjectType must be KnownList, KnownTransaction, LineItem, List, or Transaction.", Assert.Throws<QBOperationException>(() => Start("Fym", "entityname=Customer", "objecttype=Other")).Message);
			Assert.Equal("A query type must be specified if the object type is List.", Assert.Throws<QBOperationException>(() => Start("Fym", "entityname=Customer", "objecttype=List")).Message);
			Assert.Equal("Could not find Item with Name 'A'.", Assert.Throws<QBOperationException>(() => Start("Fyu", "Type=Item", "MergeFromName=A", "MergeToName=B")).Message);
		}

		[Fact]
		public void CompositeIdsGetOneLine()
		{
			Add("Customer", "<Name>A</Name>");
			string invoice = Invoice("A", "x", "y");
			string[] ids = Values(Start("Fym", "entityname=Invoice", "objecttype=LineItem", "linekey=TxnLineID"), "qb:id");
			Assert.Equal(2, ids.Length);
			// Line item ids are composite, the transaction id then "|" then the line, and passing
			// one back returns just that line.
			Assert.StartsWith(invoice + "|", ids[1]);
			string one = Start("Fym", "entityname=Invoice", "objecttype=LineItem", "linekey=TxnLineID", "id=" + ids[1]);
			Assert.Equal(new[] { "y" }, Values(one, "qb:desc"));
			Assert.Equal(new[] { ids[1] }, Values(one, "qb:id"));
			Assert.Equal(new[] { invoice }, Values(one, "Invoiceid"));
		}

		[Fact]
		public void BulkSaveReadsItsRowsAndColumnsFromTheTemporaryTable()
		{
			SharedItems items = new SharedItems();
			// The table comes from _query, and the rows and columns from the item that
			// TempSelectTable names. Setting name# twice gives the name column two values.
			items.GetItem("_query").SetValue("table", "Customer");
			items.GetItem("_query").SetValue("TempSelectTable", "rows");
			items.GetItem("rows").SetValue("name#", "A");
			items.GetItem("rows").SetValue("name#", "B");
			AttributeItem input = new OpenAttributeItem();
			input.SetValue("companyfile", file);
			input.SetValue("entityname", "Customer");
			input.SetValue("objecttype", "LineItem");
			input.SetValue("linekey", "shiptoname");
			QBOperationException error = Assert.Throws<QBOperationException>(() => new QBSaveEntity().Run(new ScriptRunner(input, items, new QbCompany.Rows())));
			// In line item mode a column may carry only one value.
			Assert.Equal("Multiple values found for the name column. Please specify only a single value.", error.Message);
			input.SetValue("objecttype", "KnownList");
			// As KnownList, the same two rows are refused as a bulk insert.
			Assert.StartsWith("Bulk inserts to the Customer are not allowed", Assert.Throws<QBOperationException>(() => new QBSaveEntity().Run(new ScriptRunner(input, items, new QbCompany.Rows()))).Message);
		}

		[Fact]
		public void SaveEntityAddsToATableWithoutAnOperationOfItsOwn()
		{
			Start("QBSaveEntity", "entityname=Class", "objecttype=List", "Name=Consulting");
			// A slash path such as ParentRef/FullName fills a nested element, so the child's full
			// name becomes "Consulting:Audits".
			Start("QBSaveEntity", "entityname=Class", "objecttype=List", "Name=Audits", "ParentRef/FullName=Consulting");
			Assert.Equal(new[] { "Consulting", "Consulting:Audits" }, Values(Start("Fym", "entityname=Class", "objecttype=List", "querytype=Class"), "qb:fullname"));
			Add("Customer", "<Name>Ann</Name>");
			string[] charge = Values(Start("QBSaveEntity", "entityname=Charge", "objecttype=Transaction", "CustomerRef/FullName=Ann", "Amount=5"), "qb:id");
			Assert.Equal(charge, Values(Start("Fym", "entityname=Charge", "objecttype=Transaction", "querytype=Charge"), "qb:id"));
		}

		private static QBQuery Query(int type, string version)
		{
			QBQuery q = new QBQuery(null, null);
			q.SetQueryType(type);
			q.HandleSetting(new ConfigSetting("QBXMLVersion=" + version));
			return q;
		}

		[Fact]
		public void QueryFiltersOfFHy()
		{
			QBQuery customers = Query(12, "13.0");
			customers.Criteria().SetActiveStatus(1);
			customers.Criteria().SetNameStartsWith("a&b");
			customers.SetMaxReturned(5);
			// The & is escaped in the request. Version 13.0 adds iterator="Start", and version 4.0
			// leaves it out.
			Assert.Equal("<CustomerQueryRq iterator=\"Start\"><MaxReturned>5</MaxReturned><ActiveStatus>ActiveOnly</ActiveStatus><NameFilter><MatchCriterion>StartsWith</MatchCriterion><Name>a&amp;b</Name></NameFilter><OwnerID>0</OwnerID></CustomerQueryRq>", Regex.Match(customers.BuildRequest(), "<CustomerQueryRq.*</CustomerQueryRq>").Value);
			Assert.DoesNotContain("iterator", Query(12, "4.0").BuildRequest());

			QBQuery accounts = Query(19, "13.0");
			accounts.SetMaxReturned(5);
			// This query type never takes an iterator, even at 13.0.
			Assert.DoesNotContain("iterator", accounts.BuildRequest());

			QBQuery balances = Query(12, "13.0");
			balances.Criteria().SetMinTotalBalance("1");
			balances.Criteria().SetMaxTotalBalance("2");
			balances.Criteria().SetTotalBalance("3");
			// Minimum, maximum and exact balance together are refused with 501.
			Assert.Equal(501, Assert.Throws<RequestException>(() => balances.BuildRequest()).Code());
			Assert.Equal(201, Assert.Throws<RequestException>(() => Query(0, "13.0").BuildRequest()).Code());
			Assert.Equal(752, Assert.Throws<RequestException>(() => Query(14, "2.0").BuildRequest()).Code());
			Assert.Equal(201, Assert.Throws<RequestException>(() => Query(38, "13.0").BuildRequest()).Code());

			QBQuery invoices = Query(4, "13.0");
			invoices.Criteria().SetRefNumber("R1");
			invoices.SetIncludeLinkedTxns(true);
			Assert.Contains("<RefNumber>R1</RefNumber><IncludeLineItems>true</IncludeLineItems><IncludeLinkedTxns>true</IncludeLinkedTxns>", invoices.BuildRequest());
		}

		[Fact]
		public void IteratorStateOfFHy()
		{
			QBQuery q = Query(12, "13.0");
			q.SetIteratorRemainingCount(3);
			// ContinueSearch fails with 999 until request mode 1 is set. It then runs while
			// results remain, and fails with a message once the remaining count is 0.
			Assert.Equal(999, Assert.Throws<RequestException>(() => q.ContinueSearch()).Code());
			q.SetRequestMode(1);
			q.ContinueSearch();
			q.SetIteratorRemainingCount(0);
			Assert.Equal("No results left to retrieve.", Assert.Throws<RequestException>(() => q.ContinueSearch()).Message);
			QBQuery accounts = Query(19, "13.0");
			accounts.SetRequestMode(1);
			accounts.SetIteratorRemainingCount(3);
			Assert.Equal("This QueryType does not support Iterator Queries.", Assert.Throws<RequestException>(() => accounts.ContinueSearch()).Message);
			// Request mode 2 is refused with 832.
			Assert.Equal(832, Assert.Throws<RequestException>(() => q.SetRequestMode(2)).Code());
		}

		[Fact]
		public void ParsedRecordsKeepTheirIdsNamesAndIterator()
		{
			QBQuery q = Query(18, "13.0");
			// ClassRet is not counted. The name takes FullName when it is present, with entities
			// decoded, while xml keeps the escaped text. The iterator id and remaining count come
			// from the response attributes.
			q.HandleSetting(new ConfigSetting("ParseResponse=<?xml version=\"1.0\" ?><QBXML><QBXMLMsgsRs><ItemQueryRs statusCode=\"0\" statusSeverity=\"Info\" statusMessage=\"Status OK\" iteratorRemainingCount=\"4\" iteratorID=\"{x}\"><ItemServiceRet><ListID>1</ListID><Name>A &amp; B</Name><FullName>P:A &amp; B</FullName><ParentRef><FullName>P</FullName></ParentRef></ItemServiceRet><ItemGroupRet><ListID>2</ListID><Name>G</Name></ItemGroupRet><ClassRet><ListID>3</ListID></ClassRet></ItemQueryRs></QBXMLMsgsRs></QBXML>"));
			Assert.Equal(2, q.Results().Count);
			SearchRecord first = (SearchRecord)q.Results()[0];
			Assert.Equal("1", first.id);
			Assert.Equal("P:A & B", first.name);
			Assert.Contains("<Name>A &amp; B</Name>", first.xml);
			Assert.Equal("G", ((SearchRecord)q.Results()[1]).name);
			Assert.Equal("{x}", q.IteratorId());
			Assert.Equal(4, q.IteratorRemainingCount());
			// A response with a non-zero status throws, carrying its code and the decoded status
			// message.
			RequestException error = Assert.Throws<RequestException>(() => q.HandleSetting(new ConfigSetting("ParseResponse=<?xml version=\"1.0\" ?><QBXML><QBXMLMsgsRs><ItemQueryRs statusCode=\"3100\" statusSeverity=\"Error\" statusMessage=\"Bad &amp; wrong\"/></QBXMLMsgsRs></QBXML>")));
			Assert.Equal(3100, error.Code());
			Assert.Equal("Bad & wrong", error.Message);
		}
	}
}
