using System;
using System.IO;
using System.Linq;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// QbCompany.Start runs one operation on the company file with name=value arguments. It returns
	/// the resulting record as name=value lines joined by "\n". Repeated fields appear as one line
	/// per value, grouped by field.
	/// </summary>
	public class QbModelOperationTests : IDisposable
	{
		private readonly string file = Path.GetTempFileName();
		private readonly string request = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(file);
			File.Delete(request);
		}

		private string Start(params string[] args)
		{
			return QbCompany.Start(file, args);
		}

		private void Records(string records)
		{
			File.WriteAllText(file, "<QBCompany next=\"10\" name=\"co\">" + records + "</QBCompany>");
		}

		private static string Named(string kind, string id, string name)
		{
			return QbCompany.Named(kind, id, name);
		}

		[Fact]
		public void AddTimeTrackingWritesTheRecordBack()
		{
			Records(Named("Employee", "1-E", "Eve") + Named("Customer", "2-C", "Ann") + Named("ItemService", "3-I", "Consulting"));
			// The date goes in as month/day/year and comes back as 2026-03-04. The duration 2:30
			// is stored as PT2H30M.
			string row = Start("qbAddTimeTracking", "employeename=Eve", "customername=Ann", "serviceitemname=Consulting", "duration=2:30", "billablestatus=Billable", "date=03/04/2026", "notes=on site");
			Assert.Contains("billablestatus=Billable\ncustomername=Ann\ncustomerId=2-C\nduration=2:30\nemployeeid=1-E\nemployeename=Eve\nnotes=on site\n", row);
			Assert.Contains("\nserviceitemid=3-I\n", row);
			Assert.Contains("\ndate=2026-03-04\n", row);
			// Generated ids are hex digits, a dash and decimal digits.
			Assert.Matches("\nid=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("<Duration>PT2H30M</Duration>", File.ReadAllText(file));
			// Billable status is checked against known values before anything is written.
			Assert.Contains("Unknown BillableStatus", Assert.ThrowsAny<Exception>(() => Start("qbAddTimeTracking", "employeename=Eve", "duration=1", "billablestatus=maybe")).Message);
		}

		[Fact]
		public void AddStatementChargeWritesTheChargeBack()
		{
			Records(Named("Customer", "2-C", "Ann") + Named("ItemService", "3-I", "Consulting"));
			string row = Start("qbAddStatementCharge", "customername=Ann", "itemname=Consulting", "quantity=2", "rate=50", "amount=100", "description=two hours", "referencenumber=SC-1");
			Assert.Contains("\nreferencenumber=SC-1\ncustomername=Ann\ncustomerid=2-C\n", row);
			Assert.Contains("\nitemid=3-I\nquantity=2\n", row);
			// Amounts come back with two decimals: 100 becomes 100.00.
			Assert.Contains("\namount=100.00\n", row);
			Assert.Contains("\neditsequence=1\n", row);
			Assert.Contains("<ChargeRet>", File.ReadAllText(file));
			Assert.Contains("Item name or id is missing.", Assert.ThrowsAny<Exception>(() => Start("qbAddStatementCharge", "customername=Ann")).Message);
		}

		[Fact]
		public void AddVendorWritesTheVendorBackAndSendsOnlyWithoutWriteToFile()
		{
			string row = Start("qbAddVendor", "name=Acme", "company=Acme Inc", "phone=555-2", "line1=9 Dock Rd", "city=Portsmouth", "eligiblefor1099=true");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("\ncompany=Acme Inc\n", row);
			Assert.Contains("\nphone=555-2\n", row);
			Assert.Contains("\neligiblefor1099=True\n", row);
			Assert.Contains("\nline1=9 Dock Rd\n", row);
			Assert.Contains("\ncity=Portsmouth\n", row);
			Assert.Contains("\nname=Acme\neditsequence=1\n", row);
			Assert.Contains("Vendor name is missing.", Assert.ThrowsAny<Exception>(() => Start("qbAddVendor", "company=x")).Message);
			// With writetofile, the request XML goes to that file, nothing is returned and the
			// company file is left untouched.
			Assert.Equal("", Start("qbAddVendor", "name=Later", "writetofile=" + request));
			Assert.Contains("<VendorAdd><Name>Later</Name></VendorAdd>", File.ReadAllText(request));
			Assert.DoesNotContain("Later", File.ReadAllText(file));
		}

		[Fact]
		public void AddReceivePaymentAppliesItToTheGivenTransactions()
		{
			Records(Named("Customer", "2-C", "Ann"));
			// Arguments ending in "#" repeat. Each appliedtorefid#/appliedtopaymentamount# pair
			// becomes one applied-to line, kept in the order given.
			string row = Start("qbAddReceivePayment", "customername=Ann", "amount=150", "autoapply=Custom", "memo=thanks",
				"appliedtorefid#=T-1", "appliedtopaymentamount#=100", "appliedtorefid#=T-2", "appliedtopaymentamount#=50");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("\namount=150.00\nautoapply=Custom\n", row);
			Assert.Contains("\ncustomerid=2-C\ncustomername=Ann\n", row);
			Assert.Contains("\nappliedtopaymentamount=100.00\nappliedtopaymentamount=50.00\n", row);
			Assert.Contains("\nappliedtorefid=T-1\nappliedtorefid=T-2\n", row);
			// Explicit applied-to lines are refused when AutoApply is ExistingTransactions.
			Assert.Contains("AutoApply must be set", Assert.ThrowsAny<Exception>(() => Start("qbAddReceivePayment", "customername=Ann", "amount=1", "autoapply=ExistingTransactions", "appliedtorefid#=T-1")).Message);
		}

		[Fact]
		public void UpdateReceivePaymentAddsAnAppliedToLine()
		{
			Records(Named("Customer", "2-C", "Ann"));
			string id = Value(Start("qbAddReceivePayment", "customername=Ann", "amount=3", "appliedtorefid#=T-1", "appliedtopaymentamount#=1"), "id");
			// The ADD behaviour keeps the stored T-1 line and appends T-2 after it.
			string updated = Start("qbUpdateReceivePayment", "id=" + id, "appliedto_behavior#=ADD", "appliedtorefid#=T-2", "appliedtopaymentamount#=2");
			Assert.Contains("\nappliedtorefid=T-1\nappliedtorefid=T-2\n", updated);
		}

		[Fact]
		public void AddDepositWritesTheDepositAndItsLinesBack()
		{
			Records(Named("Customer", "2-C", "Ann") + Named("Account", "1-A", "Checking") + Named("Account", "4-A", "Sales"));
			// Names resolve to list ids: Checking to 1-A, Sales to 4-A, Ann to 2-C. Only the first
			// item line has an entity, so a single itementityid is expected.
			string row = Start("qbAddDeposit", "deposittoaccount=Checking", "memo=dep", "cashbackaccount=Sales", "cashbackamount=5",
				"itemaccount#=Sales", "itemamount#=100", "itementityname#=Ann", "itemaccount#=Sales", "itemamount#=20");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("\ncashbackaccount=Sales\ncashbackaccountid=4-A\ncashbackamount=5.00\n", row);
			Assert.Contains("\ndeposittoaccountid=1-A\nmemo=dep\n", row);
			Assert.Contains("\nitemcount=2\n", row);
			Assert.Contains("\nitemamount=100.00\nitemamount=20.00\n", row);
			Assert.Contains("\nitementityid=2-C\n", row);
			Assert.Matches("\nitemlineid=[0-9A-F]+-[0-9]+\nitemlineid=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("DepositToAccount", Assert.ThrowsAny<Exception>(() => Start("qbAddDeposit", "memo=nowhere")).Message);
		}

		[Fact]
		public void UpdateDepositDeletesTheAbsentLines()
		{
			Records(Named("Account", "1-A", "Checking") + Named("Account", "4-A", "Sales"));
			string added = Start("qbAddDeposit", "deposittoaccount=Checking", "itemaccount#=Sales", "itemamount#=100", "itemaccount#=Sales", "itemamount#=20");
			// Only the second line (index 1) is named. deleteabsentlines=depositlineitems removes
			// the first, leaving one line.
			string updated = Start("qbUpdateDeposit", "id=" + Value(added, "id"), "deleteabsentlines=depositlineitems", "item_behavior#=UPDATE", "itemlineid#=" + Value(added, "itemlineid", 1), "itemamount#=7");
			Assert.Contains("\nitemcount=1\n", updated);
		}

		[Fact]
		public void AddJournalEntryWritesItsDebitAndCreditLinesBack()
		{
			Records(Named("Customer", "2-C", "Ann") + Named("Account", "1-A", "Checking") + Named("Account", "4-A", "Sales"));
			string row = Start("qbAddJournalEntry", "referencenumber=J1", "adjustment=IsAdjustment",
				"linetype#=Debit", "lineaccount#=Checking", "lineamount#=10", "linestatus#=NOTBILLABLE", "lineentityname#=Ann",
				"linetype#=Credit", "lineaccount#=Sales", "lineamount#=10");
			Assert.Matches("^id=[0-9A-F]+-[0-9]+\nreferencenumber=J1\n", row);
			Assert.Contains("\nadjustment=IsAdjustment\ncreditlinecount=1\ndebitlinecount=1\n", row);
			Assert.Contains("\nlinetype=Debit\nlinetype=Credit\n", row);
			Assert.Contains("\nlineaccountid=1-A\nlineaccountid=4-A\n", row);
			Assert.Contains("\nlinestatus=NotBillable\nlinestatus=Empty\n", row);
			Assert.Contains("\nlineentityid=2-C\n", row);
			Assert.Contains("Either the lineaccount or the lineaccountid", Assert.ThrowsAny<Exception>(() => Start("qbAddJournalEntry", "linetype#=Debit", "lineamount#=10")).Message);
			Assert.Contains("not both", Assert.ThrowsAny<Exception>(() => Start("qbAddJournalEntry", "firstdebitaccount=Checking", "linetype#=Debit", "lineaccount#=Checking")).Message);
		}

		private static string Value(string row, string name, int nth = 0)
		{
			// Returns the value of the nth line starting with "name=". It throws when there are
			// fewer matching lines.
			return row.Split('\n').Where(l => l.StartsWith(name + "=")).ElementAt(nth).Substring(name.Length + 1);
		}

		[Fact]
		public void UpdatesReadTheRecordFirstAndApplyTheLineBehaviours()
		{
			Records(Named("Account", "1-A", "Checking") + Named("Account", "4-A", "Sales"));
			// An update reads the stored record first. The name survives, only the phone changes,
			// and editsequence goes from 1 to 2.
			string customer = Value(Start("qbAddCustomer", "name=Ann", "phone=1"), "id");
			string updated = Start("qbUpdateCustomer", "id=" + customer, "phone=2");
			Assert.Contains("\nname=Ann\n", updated);
			Assert.Contains("\nphone=2\n", updated);
			Assert.Contains("\neditsequence=2\n", updated);

			string added = Start("qbAddDeposit", "deposittoaccount=Checking", "itemaccount#=Sales", "itemamount#=100", "itemaccount#=Sales", "itemamount#=20");
			// The second line (20) is deleted. The new Checking line of 7 follows the remaining
			// Sales line of 100, so the count stays at 2.
			updated = Start("qbUpdateDeposit", "id=" + Value(added, "id"), "memo=upd",
				"item_behavior#=DELETE", "itemlineid#=" + Value(added, "itemlineid", 1), "item_behavior#=ADD", "itemaccount#2=Checking", "itemamount#2=7");
			Assert.Contains("\nitemcount=2\n", updated);
			Assert.Contains("\nitemaccount=Sales\nitemaccount=Checking\n", updated);
			Assert.Contains("\nitemamount=100.00\nitemamount=7.00\n", updated);
			// An unknown line id and an empty behaviour are both refused.
			Assert.Contains("can not be found", Assert.ThrowsAny<Exception>(() => Start("qbUpdateDeposit", "id=" + Value(added, "id"), "item_behavior#=UPDATE", "itemlineid#=nope")).Message);
			Assert.Contains("must be specified", Assert.ThrowsAny<Exception>(() => Start("qbUpdateDeposit", "id=" + Value(added, "id"), "item_behavior#=", "itemamount#=1")).Message);

			added = Start("qbAddJournalEntry", "linetype#=Debit", "lineaccount#=Checking", "lineamount#=10", "linetype#=Credit", "lineaccount#=Sales", "lineamount#=10");
			// Updating the first line changes its amount only; line order and types are kept.
			updated = Start("qbUpdateJournalEntry", "id=" + Value(added, "id"), "linebehavior#=UPDATE", "lineid#=" + Value(added, "lineid"), "lineamount#=12");
			Assert.Contains("\nlinetype=Debit\nlinetype=Credit\n", updated);
			Assert.Contains("\nlineamount=12.00\nlineamount=10.00\n", updated);
			// firstdebitamount and firstcreditamount set both lines without naming line ids.
			updated = Start("qbUpdateJournalEntry", "id=" + Value(added, "id"), "firstdebitamount=15", "firstcreditamount=15");
			Assert.Contains("\nlineamount=15.00\nlineamount=15.00\n", updated);
			// Deleting the debit, raising the credit to 20 and adding a debit of 20 leaves one
			// line of each type, both at 20.
			updated = Start("qbUpdateJournalEntry", "id=" + Value(added, "id"), "linebehavior#=DELETE", "lineid#=" + Value(added, "lineid"),
				"linebehavior#=UPDATE", "lineid#=" + Value(added, "lineid", 1), "lineamount#2=20", "linebehavior#=ADD", "linetype#3=Debit", "lineaccount#3=Checking", "lineamount#3=20");
			Assert.Contains("\ncreditlinecount=1\ndebitlinecount=1\n", updated);
			Assert.Contains("\nlineamount=20.00\nlineamount=20.00\n", updated);
		}

		[Fact]
		public void SaveEntityInsertsThenUpdatesACustomer()
		{
			// Custom field XML is passed through as given, so the escaped ampersand stays escaped
			// in the row.
			string added = Start("QBSaveEntity", "entityname=Customer", "objecttype=KnownList", "name=Yoo", "phone=1", "customfields=<CustomField><Name>Dept</Name><Value>R&amp;D</Value></CustomField>");
			Assert.Contains("<Value>R&amp;D</Value>", added);
			string id = Value(added, "id");
			// With objecttype=LineItem and a customerid, the existing customer is updated rather
			// than inserted. Id and name are kept and editsequence becomes 2.
			string updated = Start("QBSaveEntity", "entityname=Customer", "objecttype=LineItem", "linekey=shiptoname", "customerid=" + id, "phone=2");
			Assert.Contains("\nid=" + id + "\nname=Yoo\n", updated);
			Assert.Contains("\nphone=2\n", updated);
			Assert.Contains("\neditsequence=2\n", updated);
			Start("QBSaveEntity", "entityname=Customer", "objecttype=KnownList", "name=Zed", "aggregatecolumns=ShipToAggregate,NotesAggregate", "childtables=CustomerShipTo,CustomerNotes");
			Assert.Contains("<Name>Zed</Name>", File.ReadAllText(file));
		}

		[Fact]
		public void UpdateCustomerKeepsEachShipToAddress()
		{
			// Ship-to lines are only accepted with QBXMLVersion 13.0; without it the add fails
			// with a message naming 12.0.
			string id = Value(Start("qbAddCustomer", "QBXMLVersion=13.0", "name=Ann", "shiptoname#=Home", "shiptoaddr1#=1 Side St", "shiptoname#=Work", "shiptoaddr1#=2 Dock Rd"), "id");
			string updated = Start("qbUpdateCustomer", "QBXMLVersion=13.0", "id=" + id, "phone=2");
			// Both ship-to addresses survive an update that touches only the phone.
			Assert.Contains("\nshiptoname=Home\nshiptoname=Work\nshiptoaddr1=1 Side St\nshiptoaddr1=2 Dock Rd\n", updated);
		}

		[Fact]
		public void AddCustomerRefusesANameInUse()
		{
			Start("qbAddCustomer", "name=Ann");
			// A second customer with the same name is refused.
			Assert.Contains("\"Ann\" of the list element is already in use", Assert.ThrowsAny<Exception>(() => Start("qbAddCustomer", "name=Ann")).Message);
		}

		[Fact]
		public void AddCustomerWritesTheAddedCustomerBack()
		{
			string row = Start("qbAddCustomer", "QBXMLVersion=13.0", "name=Ann", "company=Ann Co", "phone=555-1", "billingline1=1 Main St", "billingcity=Springfield",
				"shiptoname#=Home", "shiptoaddr1#=2 Side St", "creditcardnumber=4111", "note#=first note");
			Assert.Matches("\nid=[0-9A-F]+-[0-9]+\n", row);
			Assert.Contains("\nname=Ann\n", row);
			Assert.Contains("\ncompany=Ann Co\n", row);
			Assert.Contains("\nphone=555-1\n", row);
			Assert.Contains("\nbillingline1=1 Main St\n", row);
			Assert.Contains("\nbillingcity=Springfield\n", row);
			Assert.Contains("\neditsequence=1\n", row);
			Assert.Contains("\nshiptoaddr1=2 Side St\n", row);
			Assert.Contains("\ncreditcardnumber=4111\n", row);
			Assert.Contains("\nnote=first note\n", row);

			Assert.Contains("Customer name is missing.", Assert.ThrowsAny<Exception>(() => Start("qbAddCustomer", "company=Nameless")).Message);
			Assert.Contains("12.0", Assert.ThrowsAny<Exception>(() => Start("qbAddCustomer", "name=Old", "shiptoname#=Home")).Message);

			Assert.Equal("", Start("qbAddCustomer", "name=Bob", "writetofile=" + request));
			Assert.Contains("<CustomerAddRq><CustomerAdd><Name>Bob</Name></CustomerAdd></CustomerAddRq>", File.ReadAllText(request));
			Assert.DoesNotContain("Bob", File.ReadAllText(file));
		}
	}
}
