using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own company file and
	/// request file, and Dispose deletes both.
	/// </summary>
	public class QbAddMoreTests : IDisposable
	{
		private readonly string file = Path.GetTempFileName();
		private readonly string request = Path.GetTempFileName();

		public QbAddMoreTests()
		{
			// Two ItemService and two Account entries make name lookups pick one entry among
			// several. The company address has four Addr lines, which the purchase order ship-to
			// folds into fewer lines.
			File.WriteAllText(file, "<QBCompany next=\"10\" name=\"Our Co\"><Address><Addr1>10 High St</Addr1><Addr2>Unit 2</Addr2><Addr3>East Side</Addr3><Addr4>Dock 4</Addr4><City>York</City></Address>" + Named("Customer", "2-C", "Ann", "<BillAddress><Addr1>1 Main St</Addr1><City>Bath</City></BillAddress>")
				+ Named("Vendor", "3-V", "Acme", "<VendorAddress><Addr1>9 Dock Rd</Addr1></VendorAddress>") + Named("ItemService", "4-I", "Consulting", "")
				+ Named("ItemService", "5-I", "Travel", "") + Named("ItemGroup", "6-G", "Kit", "") + Named("Account", "7-A", "Bank", "") + Named("Account", "8-A", "Fuel", "")
				+ Named("Employee", "9-E", "Eve", "<EmployeeAddress><Addr1>4 Elm St</Addr1></EmployeeAddress>") + "</QBCompany>");
		}

		public void Dispose()
		{
			File.Delete(file);
			File.Delete(request);
		}

		private static string Named(string kind, string id, string name, string more)
		{
			return QbCompany.Named(kind, id, name, more);
		}

		private string Start(params string[] args)
		{
			return QbCompany.Start(file, args);
		}

		private static string Value(string rows, string name)
		{
			// (?m) makes ^ and $ match at each line. This returns the first match, or "" when the
			// name is absent.
			return Regex.Match(rows, "(?m)^" + name + "=(.*)$").Groups[1].Value;
		}

		// gives the stored group line of a transaction the member lines the package makes of a group item
		private void Members(string kind, params string[] members)
		{
			XmlDocument co = new XmlDocument();
			co.Load(file);
			// Only the first line group of the kind gets the members; each test stores one.
			XmlElement group = (XmlElement) co.GetElementsByTagName(kind + "LineGroupRet")[0];
			foreach (string member in members)
			{
				XmlElement line = co.CreateElement(kind + "LineRet");
				line.InnerXml = member;
				group.AppendChild(line);
			}
			// Saved so that the next Start reads the members back.
			co.Save(file);
		}

		[Fact]
		public void AddSalesReceiptWritesItemAndGroupLinesBack()
		{
			string rows = Start("qbAddSalesReceipt", "customername=Ann", "referencenumber=SR-1", "date=03/04/2026", "depositaccount=Bank", "memo=paid",
				"itemname#1=Consulting", "itemquantity#1=2", "itemrate#1=50", "itemgroup#2=Kit", "itemquantity#2=3", "itemname#3=Travel", "itemamount#3=30");
			// With no billing address given, billingline1 is taken from the customer's
			// BillAddress.
			Assert.Contains("\nreferencenumber=SR-1\ncustomername=Ann\ncustomerid=2-C\ndate=2026-03-04\nbillingline1=1 Main St\n", rows);
			Assert.Contains("\ndepositaccount=Bank\ndepositaccountid=7-A\n", rows);
			Assert.Contains("\nitemcount=3\n", rows);
			// Items and groups share one line index. A group line has an empty itemname and an
			// item line has an empty itemgroup, so itemcount is 3.
			Assert.Contains("\nitemname=Consulting\nitemname=\nitemname=Travel\n", rows);
			Assert.Contains("\nitemgroup=\nitemgroup=Kit\nitemgroup=\n", rows);
			Assert.Contains("<SalesReceiptLineGroupRet>", File.ReadAllText(file));
			// A bare "#" numbers lines in the order given.
			Assert.Contains("\ncustomfield_name=Color\ncustomfield_value=Red\n", Start("qbAddSalesReceipt", "customername=Ann", "itemname#=Travel", "customfield_name#=Color", "customfield_value#=Red"));
			// With writetofile, Start returns no rows and the request XML goes to that file.
			Assert.Equal("", Start("qbAddSalesReceipt", "customername=Ann", "itemname#=Travel", "writetofile=" + request));
			// The customer's BillAddress is copied into the request.
			Assert.Contains("<SalesReceiptAdd><CustomerRef><FullName>Ann</FullName></CustomerRef><BillAddress><Addr1>1 Main St</Addr1><City>Bath</City></BillAddress><SalesReceiptLineAdd><ItemRef><FullName>Travel</FullName></ItemRef></SalesReceiptLineAdd></SalesReceiptAdd>", File.ReadAllText(request));
		}

		[Fact]
		public void UpdateSalesReceiptChangesGroupMembersWithinTheirGroup()
		{
			string added = Start("qbAddSalesReceipt", "customername=Ann", "itemname#1=Consulting", "itemgroup#2=Kit", "itemquantity#2=3");
			string id = Value(added, "id");
			string group = Regex.Matches(added, "(?m)^itemlineid=(.*)$")[1].Groups[1].Value;
			Members("SalesReceipt", "<TxnLineID>M-1</TxnLineID><ItemRef><ListID>4-I</ListID><FullName>Consulting</FullName></ItemRef><Amount>5.00</Amount>",
				"<TxnLineID>M-2</TxnLineID><ItemRef><ListID>5-I</ListID><FullName>Travel</FullName></ItemRef><Amount>7.00</Amount>");
			// One request updates a member, updates the group's quantity and deletes the other
			// member.
			string rows = Start("qbUpdateSalesReceipt", "id=" + id, "memo=changed", "outputitem=lineitem", "itemlineid#1=M-2", "item_behavior#1=UPDATE", "itemamount#1=9",
				"itemlineid#2=" + group, "item_behavior#2=UPDATE", "itemquantity#2=4", "itemlineid#3=M-1", "item_behavior#3=DELETE");
			Assert.Contains("\nitemname=\nitemlineid=" + group + "\nitemgroup=Kit\nitemgroupid=6-G\nitemquantity=4\n", rows);
			// The updated member's row still names its group Kit. Amount 9 is written as 9.00.
			Assert.Contains("itemamount=9.00\nitemid=5-I\nitemname=Travel\nitemlineid=M-2\nitemgroup=Kit\n", rows);
			Assert.DoesNotContain("M-1", rows);
			// One update raises editsequence to 2.
			Assert.Contains("\neditsequence=2\n", rows);
			Assert.Contains("The item_behavior must be specified", Assert.ThrowsAny<Exception>(() => Start("qbUpdateSalesReceipt", "id=" + id, "itemlineid#2=M-2", "item_behavior#2=UPDATE")).Message);
			Assert.Contains("lineid X can not be found", Assert.ThrowsAny<Exception>(() => Start("qbUpdateSalesReceipt", "id=" + id, "itemlineid#=X", "item_behavior#=UPDATE")).Message);
			Assert.Contains("The id of the Sales Receipt", Assert.ThrowsAny<Exception>(() => Start("qbUpdateSalesReceipt", "memo=x")).Message);
		}

		[Fact]
		public void AddPurchaseOrderShipsToTheCompanyUnlessNamed()
		{
			// The vendor address comes from the vendor's record, and shipping defaults to the
			// company.
			string rows = Start("qbAddPurchaseOrder", "vendorname=Acme", "referencenumber=PO-1", "expecteddate=2026-05-01", "memo=parts",
				"itemname#1=Consulting", "itemquantity#1=2", "itemrate#1=50", "itemname#2=Travel", "itemamount#2=30", "itemcustomer#2=Ann");
			Assert.Contains("\nreferencenumber=PO-1\nvendorname=Acme\nvendorid=3-V\n", rows);
			Assert.Contains("\nexpecteddate=2026-05-01\n", rows);
			Assert.Contains("\nvendorline1=9 Dock Rd\n", rows);
			Assert.Contains("\nshippingline1=Our Co\nshippingline2=10 High St\nshippingline3=Unit 2\nshippingline4=East Side, Dock 4\n", rows);
			Assert.Contains("\nshippingcity=York\n", rows);
			Assert.Contains("\nitemname=Consulting\nitemname=Travel\n", rows);
			Assert.Contains("\nitemcustomer=\nitemcustomer=Ann\nitemcustomerid=\nitemcustomerid=2-C\n", rows);
			Assert.Contains("\nshippingline1=Eve\nshippingline2=4 Elm St\n", Start("qbAddPurchaseOrder", "vendorid=3-V", "shiptoname=Eve", "itemname#=Travel"));
			// A vendor ship-to starts at the vendor's Addr1, without the name.
			Assert.Contains("\nshippingline1=9 Dock Rd\n", Start("qbAddPurchaseOrder", "vendorid=3-V", "shiptoname=Acme", "itemname#=Travel"));
			Assert.Contains("Ship to name must already exist", Assert.ThrowsAny<Exception>(() => Start("qbAddPurchaseOrder", "vendorid=3-V", "shiptoname=Nobody", "itemname#=Travel")).Message);
			Assert.Contains("Vendor name or id is missing.", Assert.ThrowsAny<Exception>(() => Start("qbAddPurchaseOrder", "itemname#=Travel")).Message);
			Assert.Equal("", Start("qbAddPurchaseOrder", "vendorname=Acme", "itemname#=Travel", "writetofile=" + request));
			Assert.Contains("<PurchaseOrderAdd><VendorRef><FullName>Acme</FullName></VendorRef><VendorAddress><Addr1>9 Dock Rd</Addr1></VendorAddress><ShipAddress><Addr1>Our Co</Addr1>", File.ReadAllText(request));
		}

		[Fact]
		public void UpdatePurchaseOrderRecomputesAnUpdatedLineAndAddsLines()
		{
			string added = Start("qbAddPurchaseOrder", "vendorname=Acme", "itemname#1=Consulting", "itemquantity#1=2", "itemrate#1=50", "itemname#2=Travel", "itemamount#2=30");
			string line = Regex.Match(added, "(?m)^itemlineid=(.*)$").Groups[1].Value;
			// The updated line becomes quantity 3 at rate 50, which is 150.00. The ADD appends a
			// new Travel line for 5.
			string rows = Start("qbUpdatePurchaseOrder", "id=" + Value(added, "id"), "ismanuallyclosed=true", "itemlineid#1=" + line, "item_behavior#1=UPDATE", "itemquantity#1=3",
				"itemmanuallyclosed#1=true", "item_behavior#2=ADD", "itemname#2=Travel", "itemamount#2=5");
			Assert.Contains("\nismanuallyclosed=True\n", rows);
			Assert.Contains("\nitemname=Consulting\nitemname=Travel\nitemname=Travel\n", rows);
			// The line closed by the request reads True, and the line added without it reads
			// NotSet.
			Assert.Contains("\nitemmanuallyclosed=True\nitemmanuallyclosed=NotSet\n", rows);
			// The Replace calls drop the itemcustomfields lines so that the amounts sit next to
			// each other.
			Assert.Contains("\nitemamount=150.00\nitemamount=30.00\nitemamount=5.00\n", rows.Replace("\nitemcustomfields=", "\n").Replace("\n\n", "\n"));
			// With deleteabsentlines set and the one named line deleted, no line would be left, so
			// the request is refused.
			Assert.Contains("You may not delete the last Line Item", Assert.ThrowsAny<Exception>(() => Start("qbUpdatePurchaseOrder", "id=" + Value(added, "id"), "deleteabsentlines=PurchaseOrderLineItems", "itemlineid#=" + line, "item_behavior#=DELETE")).Message);
			// The first line is deleted and the original Travel line is updated to 8. The line
			// added above keeps 5.00.
			rows = Start("qbUpdatePurchaseOrder", "id=" + Value(added, "id"), "itemlineid#1=" + line, "item_behavior#1=DELETE",
				"itemlineid#2=" + Regex.Matches(added, "(?m)^itemlineid=(.*)$")[1].Groups[1].Value, "item_behavior#2=UPDATE", "itemamount#2=8");
			Assert.Contains("\nitemamount=8.00\nitemamount=5.00\n", rows.Replace("\nitemcustomfields=", "\n").Replace("\n\n", "\n"));
		}

		[Fact]
		public void UpdateReceivePaymentAddsUpdatesAndDeletesAppliedToLinesInTurn()
		{
			// Three applied-to lines for 1, 2 and 3, totalling the amount of 6.
			string id = Value(Start("qbAddReceivePayment", "customername=Ann", "amount=6", "appliedtorefid#=T-1", "appliedtopaymentamount#=1", "appliedtorefid#=T-2", "appliedtopaymentamount#=2",
				"appliedtorefid#=T-3", "appliedtopaymentamount#=3"), "id");
			// T-5 does not exist yet, so its UPDATE appends it. The DELETE drops T-1, and T-3
			// becomes 9, keeping its place.
			string rows = Start("qbUpdateReceivePayment", "id=" + id, "appliedto_behavior#1=ADD", "appliedtorefid#1=T-4", "appliedtopaymentamount#1=4", "appliedto_behavior#2=UPDATE", "appliedtorefid#2=T-5", "appliedtopaymentamount#2=5",
				"appliedto_behavior#3=DELETE", "appliedtorefid#3=T-1", "appliedto_behavior#4=UPDATE", "appliedtorefid#4=T-3", "appliedtopaymentamount#4=9");
			Assert.Contains("\nappliedtorefid=T-2\nappliedtorefid=T-3\nappliedtorefid=T-4\nappliedtorefid=T-5\n", rows);
			Assert.Contains("\nappliedtopaymentamount=2.00\nappliedtopaymentamount=9.00\nappliedtopaymentamount=4.00\nappliedtopaymentamount=5.00\n", rows);
		}

		[Fact]
		public void UpdateCustomerDeletesTheAbsentShipTosAndAddsANoteAfterTheOthers()
		{
			string id = Value(Start("qbAddCustomer", "QBXMLVersion=13.0", "name=Bob", "shiptoname#=Home", "shiptoaddr1#=1 Elm", "shiptoname#=Work", "shiptoaddr1#=2 Oak", "note#=first"), "id");
			// With deleteabsentlines, Home is deleted because the request does not name it. Work
			// is matched by its name.
			string rows = Start("qbUpdateCustomer", "QBXMLVersion=13.0", "id=" + id, "deleteabsentlines=CustomerShippingAddresses", "shiptobehavior#=UPDATE", "shiptoname#=Work", "shiptocity#=Bath",
				"notebehavior#=ADD", "note#=second");
			// Only the city changed; Work keeps 2 Oak.
			Assert.Contains("\nshiptoname=Work\nshiptoaddr1=2 Oak\n", rows);
			// The added note gets id 1 and follows the existing note.
			Assert.Contains("\nnoteid=1\n", rows);
		}

		[Fact]
		public void PurchaseOrderLinkedTransactionsAreRowsOfTheirOwn()
		{
			string added = Start("qbAddPurchaseOrder", "vendorname=Acme", "itemname#=Travel");
			XmlDocument co = new XmlDocument();
			co.Load(file);
			XmlElement order = (XmlElement) co.GetElementsByTagName("PurchaseOrderRet")[0];
			foreach (string bill in new[] { "B-1", "B-2" })
			{
				XmlElement linked = co.CreateElement("LinkedTxn");
				linked.InnerXml = "<TxnID>" + bill + "</TxnID><TxnType>Bill</TxnType><TxnDate>2026-06-01</TxnDate><LinkType>QUANTYPE</LinkType><Amount>4.00</Amount>";
				// The linked transactions are stored ahead of the order's line elements.
				order.InsertBefore(linked, order["PurchaseOrderLineRet"]);
			}
			co.Save(file);
			// With outputitem=linkedtxn, each linked transaction becomes a row, and rows are
			// separated by a blank line.
			string rows = Start("qbUpdatePurchaseOrder", "id=" + Value(added, "id"), "memo=billed", "outputitem=linkedtxn");
			string[] each = rows.Split(new[] { "\n\n" }, StringSplitOptions.None);
			Assert.Equal(2, each.Length);
			Assert.Contains("transactioncount=2\n", each[0]);
			// No reference number is stored, so that field is empty.
			Assert.Contains("transactionid=B-1\ntransactiondate=2026-06-01\ntransactionlinktype=QUANTYPE\ntransactionreferencenumber=\ntransactiontype=Bill\ntransactionamount=4.00\n", each[0]);
			Assert.Contains("transactionid=B-2\n", each[1]);
			// Header fields such as memo repeat in every row.
			Assert.Contains("memo=billed\n", each[1]);
		}

		[Fact]
		public void AddCheckWritesItemGroupAndExpenseLinesBack()
		{
			string rows = Start("qbAddCheck", "account=Bank", "payeename=Acme", "date=03/04/2026", "referencenumber=101", "addresscity=Bath",
				"itemname#1=Consulting", "itemquantity#1=2", "itemcost#1=10", "itemgroup#2=Kit", "itemquantity#2=1", "expenseaccount#=Fuel", "expenseamount#=12.5", "expensememo#=gas");
			// The payee name resolves to the vendor's id.
			Assert.Contains("\naccount=Bank\naccountid=7-A\npayeename=Acme\npayeeid=3-V\ndate=2026-03-04\nreferencenumber=101\n", rows);
			Assert.Contains("\naddresscity=Bath\n", rows);
			Assert.Contains("\nitemcount=2\nexpensecount=1\n", rows);
			// Item and group lines share one index here too. Each field is listed once per line,
			// with empty values where a line lacks that field.
			Assert.Contains("\nitemname=Consulting\nitemname=\nitemid=4-I\nitemid=\nitemgroup=\nitemgroup=Kit\nitemgroupid=\nitemgroupid=6-G\n", rows);
			// 12.5 is written with two decimals.
			Assert.Contains("\nexpenseaccount=Fuel\nexpenseaccountid=8-A\nexpenseamount=12.50\nexpensememo=gas\n", rows);
			Assert.Contains("\ncustomfield_name=Color\ncustomfield_value=Red\n", Start("qbAddCheck", "account=Bank", "date=2026-03-04", "expenseaccount#=Fuel", "customfield_name#=Color", "customfield_value#=Red"));
			Assert.Contains("Required field Account not specified", Assert.ThrowsAny<Exception>(() => Start("qbAddCheck", "payeename=Acme", "date=2026-03-04", "expenseaccount#=Fuel")).Message);
			// A line with a quantity but neither item nor group is refused, and the message names
			// the line.
			Assert.Contains("item group of item line 1 is missing", Assert.ThrowsAny<Exception>(() => Start("qbAddCheck", "account=Bank", "date=2026-03-04", "itemquantity#=1")).Message);
			Assert.Equal("", Start("qbAddCheck", "account=Bank", "date=2026-03-04", "expenseaccount#=Fuel", "expenseamount#=1", "writetofile=" + request));
			// The request holds only what was given, and the amount is written as 1.00.
			Assert.Contains("<CheckAdd><AccountRef><FullName>Bank</FullName></AccountRef><TxnDate>2026-03-04</TxnDate><ExpenseLineAdd><AccountRef><FullName>Fuel</FullName></AccountRef><Amount>1.00</Amount></ExpenseLineAdd></CheckAdd>", File.ReadAllText(request));
		}

		[Fact]
		public void CardChargeAndCreditKeepItemAndExpenseLinesApart()
		{
			// Item lines and expense lines are counted apart: one item line and two expense lines.
			string charge = Start("qbAddCreditCardCharge", "account=Bank", "payeename=Acme", "itemname#=Consulting", "itemamount#=20", "expenseaccount#1=Fuel", "expenseamount#1=5", "expenseaccount#2=Bank", "expenseamount#2=7");
			Assert.Contains("\nitemcount=1\nexpensecount=2\n", charge);
			string first = Regex.Match(charge, "(?m)^expenselineid=(.*)$").Groups[1].Value;
			// With outputitem=expenseitem, each expense line becomes a row. One line is deleted
			// and one is added, so the count stays at 2.
			string rows = Start("qbUpdateCreditCardCharge", "id=" + Value(charge, "id"), "outputitem=expenseitem", "expenselineid#1=" + first, "expensebehavior#1=DELETE",
				"expensebehavior#2=ADD", "expenseaccount#2=Fuel", "expenseamount#2=9");
			string[] each = rows.Split(new[] { "\n\n" }, StringSplitOptions.None);
			Assert.Equal(2, each.Length);
			Assert.Contains("\nitemcount=1\nexpensecount=2\n", each[0]);
			Assert.Contains("\nexpenseaccount=Bank\nexpenseaccountid=7-A\nexpenseamount=7.00\n", each[0]);
			Assert.Contains("\nexpenseaccount=Fuel\nexpenseaccountid=8-A\nexpenseamount=9.00\n", each[1]);
			// The id joins the transaction id and the line id with "|". After the call that line
			// id no longer appears in the company file.
			Start("FFz", "entityname=CreditCardCharge", "objecttype=LineItem", "linekey=expenselineid", "id=" + Value(charge, "id") + "|" + Value(each[0], "expenselineid"));
			Assert.DoesNotContain(Value(each[0], "expenselineid"), File.ReadAllText(file));
			Assert.Contains("The expensebehavior must be specified", Assert.ThrowsAny<Exception>(() => Start("qbUpdateCreditCardCharge", "id=" + Value(charge, "id"), "expensebehavior#2=DELETE")).Message);
			Assert.Contains("account of expense line 1 is missing", Assert.ThrowsAny<Exception>(() => Start("qbAddCreditCardCredit", "account=Bank", "expenseamount#=3")).Message);
			// With outputitem=lineitem, each row is an item line and carries no expense fields.
			string credit = Start("qbAddCreditCardCredit", "account=Bank", "memo=refund", "expenseaccount#=Fuel", "expenseamount#=3", "outputitem=lineitem", "itemname#=Travel", "itemamount#=1");
			Assert.Contains("\nmemo=refund\n", credit);
			Assert.Contains("\nitemname=Travel\nitemid=5-I\n", credit);
			Assert.DoesNotContain("expenseaccount=", credit);
			Assert.Contains("<CreditCardCreditRet>", File.ReadAllText(file));
		}

		[Fact]
		public void CardChargeItemLinesAndGroupLinesAreOneSet()
		{
			string charge = Start("qbAddCreditCardCharge", "account=Bank", "itemname#1=Consulting", "itemamount#1=20", "itemgroup#2=Kit");
			// Deleting the only item line leaves the group line, so itemcount is 1.
			string rows = Start("qbUpdateCreditCardCharge", "id=" + Value(charge, "id"), "itemlineid#1=" + Value(charge, "itemlineid"), "item_behavior#1=DELETE");
			Assert.Contains("\nitemcount=1\n", rows);
			Assert.Contains("\nitemname=\nitemid=\nitemgroup=Kit\n", rows);
		}

		[Fact]
		public void AddItemReceiptFromAVendor()
		{
			string rows = Start("qbAddItemReceipt", "vendorname=Acme", "date=2026-01-02", "referencenumber=IR-1", "itemname#=Consulting", "itemquantity#=4", "itemcost#=2", "expenseaccount#=Fuel", "expenseamount#=1");
			// The new id is hex digits, a dash, then digits.
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\n", rows);
			Assert.Contains("\nvendorname=Acme\nvendorid=3-V\n", rows);
			Assert.Contains("\nitemname=Consulting\nitemid=4-I\n", rows);
			// The cost is given back as passed, without the two decimals used for amounts.
			Assert.Contains("\nitemquantity=4\nitemunitofmeasure=\nitemcost=2\n", rows);
			Assert.Contains("Required field Vendor not specified", Assert.ThrowsAny<Exception>(() => Start("qbAddItemReceipt", "date=2026-01-02", "itemname#=Consulting")).Message);
			string id = Value(rows, "id");
			Assert.Contains("\nreferencenumber=IR-2\n", Start("qbUpdateItemReceipt", "id=" + id, "referencenumber=IR-2"));
			Assert.Equal("", Start("qbUpdateItemReceipt", "id=" + id, "memo=later", "writetofile=" + request));
			// The Mod request carries the stored EditSequence, which is 2 after the update above.
			Assert.Contains("<ItemReceiptMod><TxnID>" + id + "</TxnID><EditSequence>2</EditSequence>", File.ReadAllText(request));
		}
	}
}
