using System;
using System.IO;
using System.Linq;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbSalesTests : IDisposable
	{
		private readonly string file = Path.GetTempFileName();
		private readonly string request = Path.GetTempFileName();

		public QbSalesTests()
		{
			// Each test starts from these fixed ids, and later asserts rely on them:
			// customerid=2-C for Ann, itemid 3-I and 4-I, accountid=5-A, itemgroupid=6-G for Kit.
			File.WriteAllText(file, "<QBCompany next=\"10\" name=\"co\">" + Named("Customer", "2-C", "Ann") + Named("ItemService", "3-I", "Consulting")
				+ Named("ItemService", "4-I", "Travel") + Named("Account", "5-A", "Receivable") + Named("ItemGroup", "6-G", "Kit") + "</QBCompany>");
		}

		public void Dispose()
		{
			File.Delete(file);
			File.Delete(request);
		}

		private static string Named(string kind, string id, string name)
		{
			return QbCompany.Named(kind, id, name);
		}

		private string Start(params string[] args)
		{
			return QbCompany.Start(file, args);
		}

		/// <summary>
		/// Returns the nth "name=" line of a row. The match needs "=" right after the name at line
		/// start, so "id" never picks up "customerid" or "itemlineid". ElementAt throws when there
		/// are fewer than nth+1 such lines.
		/// </summary>
		private static string Value(string row, string name, int nth = 0)
		{
			return row.Split('\n').Where(l => l.StartsWith(name + "=")).ElementAt(nth).Substring(name.Length + 1);
		}

		private string Refusal(params string[] args)
		{
			// Refusals arrive as different exception types, so only the message is checked.
			return Assert.ThrowsAny<Exception>(() => Start(args)).Message;
		}

		[Fact]
		public void AddInvoiceWritesItsLinesAndTheLinkedOrderBack()
		{
			// Settings ending in # repeat once per line item and pair up by position.
			string order = Value(Start("qbAddSalesOrder", "customername=Ann", "itemname#=Consulting", "itemquantity#=2"), "id");
			string row = Start("qbAddInvoice", "customername=Ann", "referencenumber=INV-1", "date=03/04/2026", "account=Receivable", "linktotxnid#=" + order,
				"itemname#=Consulting", "itemquantity#=2", "itemrate#=50", "itemname#=Travel", "itemquantity#=1", "itemrate#=30", "itemdescription#=", "itemdescription#=train");
			// 03/04/2026 comes back as 2026-03-04, so the input date is read month first.
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\nreferencenumber=INV-1\ncustomername=Ann\ncustomerid=2-C\ndate=2026-03-04\n", row);
			Assert.Contains("\naccount=Receivable\naccountid=5-A\n", row);
			Assert.Contains("\nlinktotxnid=" + order + "\n", row);
			Assert.Contains("\nitemcount=2\nitemid=3-I\nitemid=4-I\n", row);
			Assert.Contains("\nitemdescription=\nitemdescription=train\n", row);
			Assert.Contains("\nitemquantity=2\nitemquantity=1\nitemrate=50\nitemrate=30\n", row);
			// The second line id written back must be the TxnLineID stored in the invoice itself.
			Assert.Contains("<TxnLineID>" + Value(row, "itemlineid", 1) + "</TxnLineID>", Start("qbGetInvoice", "id=" + Value(row, "id")));
			Assert.Contains("<LinkToTxnID>" + order + "</LinkToTxnID>", File.ReadAllText(file));
		}

		[Fact]
		public void UpdateInvoiceChangesOneLineAndRecomputesItsAmount()
		{
			string row = Start("qbAddInvoice", "customername=Ann", "itemname#=Consulting", "itemquantity#=2", "itemrate#=50", "itemname#=Travel", "itemquantity#=1");
			// Only the named line changes. Travel keeps quantity 1, and the first update moves
			// editsequence to 2.
			string updated = Start("qbUpdateInvoice", "id=" + Value(row, "id"), "memo=later", "itemlineid#=" + Value(row, "itemlineid"), "item_behavior#=UPDATE", "itemquantity#=3");
			Assert.Contains("\nmemo=later\n", updated);
			Assert.Contains("\neditsequence=2\n", updated);
			Assert.Contains("\nitemquantity=3\nitemquantity=1\n", updated);
			// The amount is recomputed from the new quantity and the old rate: 3 × 50 = 150.00.
			Assert.Equal("150.00", Value(updated, "itemamount"));
		}

		[Fact]
		public void UpdateInvoiceDeletesTheAbsentLinesByWholeId()
		{
			string row = Start("qbAddInvoice", "customername=Ann", "itemname#=Consulting", "itemname#=Travel");
			// The line ids are rewritten to L1 and L11 so that L1 is a prefix of L11. Keeping L11
			// must delete L1 only, leaving just Travel (4-I).
			File.WriteAllText(file, File.ReadAllText(file).Replace(Value(row, "itemlineid"), "L1").Replace(Value(row, "itemlineid", 1), "L11"));
			string updated = Start("qbUpdateInvoice", "id=" + Value(row, "id"), "deleteabsentlines=InvoiceLineItems", "itemlineid#=L11", "item_behavior#=UPDATE", "itemquantity#=2");
			Assert.Contains("\nitemcount=1\nitemid=4-I\n", updated);
		}

		[Fact]
		public void UpdateInvoiceAddsAGroupLine()
		{
			string row = Start("qbAddInvoice", "customername=Ann", "itemname#=Consulting");
			// The existing item line reports an empty itemgroup, so the appended group line sits
			// second.
			Assert.Contains("\nitemgroup=\nitemgroup=Kit\n", Start("qbUpdateInvoice", "id=" + Value(row, "id"), "item_behavior#=ADD", "itemgroup#=Kit"));
		}

		[Fact]
		public void AddCreditMemoTakesTheCustomersAddresses()
		{
			Start("qbAddCustomer", "name=Bob", "billingline1=1 Main St", "billingcity=Boston");
			string row = Start("qbAddCreditMemo", "customername=Bob", "referencenumber=CM-1", "memo=back", "ispending=true", "itemname#=Consulting", "itemamount#=40");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\nreferencenumber=CM-1\n", row);
			Assert.Contains("\nmemo=back\n", row);
			Assert.Contains("\nispending=True\n", row);
			Assert.Contains("\nbillingline1=1 Main St\n", row);
			Assert.Contains("\nbillingcity=Boston\n", row);
			Assert.Contains("\nitemname=Consulting\n", row);
			Assert.Contains("\nitemamount=40.00\n", row);
			// A group given by id is written back by name.
			Assert.Contains("\nitemgroup=Kit\n", Start("qbAddCreditMemo", "customername=Ann", "itemgroupid#=6-G"));
		}

		[Fact]
		public void UpdateCreditMemoAddsALine()
		{
			string row = Start("qbAddCreditMemo", "customername=Ann", "itemname#=Consulting", "itemamount#=40");
			string updated = Start("qbUpdateCreditMemo", "id=" + Value(row, "id"), "item_behavior#=ADD", "itemname#=Travel", "itemamount#=5");
			Assert.Contains("\nitemcount=2\n", updated);
			Assert.Contains("\nitemname=Consulting\nitemname=Travel\n", updated.Substring(updated.IndexOf("\nitemname=")));
			// Adding a line leaves the id of the first line unchanged.
			Assert.Equal(Value(row, "itemlineid"), Value(updated, "itemlineid"));
		}

		[Fact]
		public void AddCreditMemoTakesIncludeLinkedTxns()
		{
			Assert.Contains("\nincludelinkedtxns=True\n", Start("qbAddCreditMemo", "customername=Ann", "itemname#=Consulting", "includelinkedtxns=true"));
		}

		[Fact]
		public void AddEstimateWritesItsMarkupBack()
		{
			string row = Start("qbAddEstimate", "customername=Ann", "referencenumber=E-1", "isactive=true", "ponumber=P-7", "itemname#=Consulting", "itemquantity#=2", "itemrate#=50", "itemmarkuprate#=5");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\nreferencenumber=E-1\ncustomername=Ann\ncustomerid=2-C\n", row);
			Assert.Contains("\nponumber=P-7\n", row);
			Assert.Contains("\nisactive=True\n", row);
			Assert.Contains("\nitemmarkuprate=5\n", row);
			// With writetofile the operation returns no rows and writes the request to that file.
			// A line with only a name carries just its ItemRef.
			Assert.Equal("", Start("qbAddEstimate", "customername=Ann", "itemname#=Travel", "writetofile=" + request));
			Assert.Contains("<EstimateLineAdd><ItemRef><FullName>Travel</FullName></ItemRef></EstimateLineAdd>", File.ReadAllText(request));
		}

		[Fact]
		public void AddEstimateTakesARateWithAPercentSign()
		{
			// The percent sign is dropped from the rate: "12.5%" is stored as 12.5.
			Assert.Contains("\nitemrate=12.5\n", Start("qbAddEstimate", "customername=Ann", "itemname#=Consulting", "itemrate#=12.5%"));
		}

		[Fact]
		public void UpdateEstimateDeletesTheLinesNotGiven()
		{
			string row = Start("qbAddEstimate", "customername=Ann", "itemname#=Consulting", "itemname#=Travel");
			string updated = Start("qbUpdateEstimate", "id=" + Value(row, "id"), "itemlineid#=" + Value(row, "itemlineid", 1), "item_behavior#=DELETE");
			Assert.Contains("\nitemcount=1\nitemid=3-I\n", updated);
		}

		[Fact]
		public void AddSalesOrderWritesTheOrderAndItsClosedStateBack()
		{
			string row = Start("qbAddSalesOrder", "customername=Ann", "referencenumber=SO-1", "ponumber=P9", "ismanuallyclosed=false",
				"itemname#=Consulting", "itemquantity#=2", "itemname#=Travel", "itemquantity#=1");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\nreferencenumber=SO-1\ncustomername=Ann\ncustomerid=2-C\n", row);
			Assert.Contains("\nponumber=P9\n", row);
			Assert.Contains("\nismanuallyclosed=False\n", row);
			Assert.Contains("\nitemcount=2\n", row);
			Assert.Contains("\nitemname=Consulting\nitemname=Travel\n", row);
		}

		[Fact]
		public void UpdateSalesOrderClosesALineAndChangesAGroup()
		{
			string row = Start("qbAddSalesOrder", "customername=Ann", "itemname#=Consulting", "itemname#=", "itemgroup#=", "itemgroup#=Kit", "itemquantity#=2", "itemquantity#=1");
			Assert.Contains("\nitemgroup=\nitemgroup=Kit\nitemgroupid=\nitemgroupid=6-G\n", row);
			Assert.Contains("<SalesOrderLineGroupRet>", File.ReadAllText(file));
			string updated = Start("qbUpdateSalesOrder", "id=" + Value(row, "id"), "itemlineid#=" + Value(row, "itemlineid"), "item_behavior#=UPDATE", "itemmanuallyclosed#=true",
				"itemlineid#=" + Value(row, "itemlineid", 1), "item_behavior#=UPDATE", "itemquantity#=", "itemquantity#=4");
			Assert.Contains("\nitemquantity=2\nitemquantity=4\n", updated);
			Assert.Contains("\nitemmanuallyclosed=True\nitemmanuallyclosed=NotSet\n", updated);
			Assert.Contains("\neditsequence=2\n", updated);
		}

		[Fact]
		public void UpdatesDeleteALineThenUpdateALaterOne()
		{
			foreach (string kind in new[] { "SalesOrder", "Invoice", "CreditMemo", "Estimate" })
			{
				string row = Start("qbAdd" + kind, "customername=Ann", "itemname#=Consulting", "itemname#=Travel", "itemname#=Consulting", "itemquantity#=1", "itemquantity#=2", "itemquantity#=3");
				// itemquantity#2 sends 7 to the second entry, the UPDATE. With the first line
				// deleted, the remaining lines read 7 and 3.
				string updated = Start("qbUpdate" + kind, "id=" + Value(row, "id"), "itemlineid#=" + Value(row, "itemlineid"), "item_behavior#=DELETE",
					"itemlineid#=" + Value(row, "itemlineid", 1), "item_behavior#=UPDATE", "itemquantity#2=7");
				Assert.Contains("\nitemlineid=" + Value(row, "itemlineid", 1) + "\nitemlineid=" + Value(row, "itemlineid", 2) + "\n", updated);
				Assert.Contains("\nitemquantity=7\nitemquantity=3\n", updated);
			}
		}

		[Fact]
		public void AddEmployeeWritesItsAddressBack()
		{
			string row = Start("qbAddEmployee", "name=Eve Smith", "phone=555", "line1=1 Main St", "city=Boston", "state=MA", "employeetype=Officer");
			Assert.Contains("\nname=Eve Smith\n", row);
			Assert.Contains("\nline1=1 Main St\n", row);
			Assert.Contains("\ncity=Boston\nstate=MA\n", row);
			Assert.Contains("\nemployeetype=Officer\n", row);
			Assert.Matches("\nid=[0-9A-F]+-[0-9]+\n", row);
		}

		[Fact]
		public void AddEmployeeEarnsByAWageItemAddedThroughTheProgram()
		{
			// The wage item is created with a raw request before the employee names it.
			Start("FmP", "rawxml=<?xml version=\"1.0\"?><?qbxml version=\"13.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\"><PayrollItemWageAddRq><PayrollItemWageAdd><Name>Salary</Name><WageType>SalaryRegular</WageType></PayrollItemWageAdd></PayrollItemWageAddRq></QBXMLMsgsRq></QBXML>");
			string row = Start("qbAddEmployee", "name=Eve", "earningswagename#=Salary", "earningsrate#=100", "outputitem=earnings");
			Assert.Contains("\nearningswagename=Salary\n", row);
		}

		[Fact]
		public void UpdateEmployeeKeepsWhatIsNotGiven()
		{
			string id = Value(Start("qbAddEmployee", "name=Eve Smith", "phone=555", "line1=1 Main St"), "id");
			// Only phone is given, so the address is kept and editsequence moves from 1 to 2.
			string updated = Start("qbUpdateEmployee", "id=" + id, "phone=777");
			Assert.Contains("\nline1=1 Main St\n", updated);
			Assert.Contains("\nphone=777\n", updated);
			Assert.Contains("\neditsequence=2\n", updated);
		}

		[Fact]
		public void TheBuildersRefuseWhatTheyCannotApply()
		{
			string invoice = Start("qbAddInvoice", "customername=Ann", "itemname#=Consulting");
			Assert.Contains("item_behavior must be specified", Refusal("qbUpdateInvoice", "id=" + Value(invoice, "id"), "item_behavior#="));
			Assert.Contains("lineid nowhere can not be found", Refusal("qbUpdateInvoice", "id=" + Value(invoice, "id"), "itemlineid#=nowhere", "item_behavior#=UPDATE"));
			// Deleting the only line of a transaction is refused. The same rule holds for
			// estimates.
			Assert.Contains("may not delete the last Line Item", Refusal("qbUpdateInvoice", "id=" + Value(invoice, "id"), "itemlineid#=" + Value(invoice, "itemlineid"), "item_behavior#=DELETE"));
			string memo = Start("qbAddCreditMemo", "customername=Ann", "itemname#=Consulting");
			Assert.Contains("itemlineid must be specified", Refusal("qbUpdateCreditMemo", "id=" + Value(memo, "id"), "item_behavior#=UPDATE"));
			string estimate = Start("qbAddEstimate", "customername=Ann", "itemname#=Consulting");
			Assert.Contains("may not delete the last Line Item", Refusal("qbUpdateEstimate", "id=" + Value(estimate, "id"), "itemlineid#=" + Value(estimate, "itemlineid"), "item_behavior#=DELETE"));
			string order = Start("qbAddSalesOrder", "customername=Ann", "itemname#=Consulting");
			Assert.Contains("item_behavior must be specified", Refusal("qbUpdateSalesOrder", "id=" + Value(order, "id"), "item_behavior#="));
			Assert.Contains("Unknown EmployeeType", Refusal("qbAddEmployee", "name=Eve", "employeetype=Boss"));
			Assert.Contains("Unknown Gender", Refusal("qbAddEmployee", "name=Eve", "gender=Other"));
			Assert.Contains("The id of the Invoice to update is missing.", Refusal("qbUpdateInvoice", "memo=x"));
		}
	}
}
