using System;
using System.IO;
using rqo150v;
using Xunit;

namespace Security.Tests
{
	public class QbModelTests
	{
		static string Company(string records = "")
		{
			// A fresh file per call, never deleted. With no records it is left empty, and then the
			// company name is taken from the file name.
			string file = Path.Combine(Path.GetTempPath(), "qbmodel-" + Guid.NewGuid().ToString("N") + ".qbw");
			File.WriteAllText(file, records.Length == 0 ? "" : "<QBCompany next=\"10\" name=\"co\">" + records + "</QBCompany>");
			return file;
		}

		static string Named(string kind, string id, string name)
		{
			return "<" + kind + "Ret><ListID>" + id + "</ListID><Name>" + name + "</Name><FullName>" + name + "</FullName></" + kind + "Ret>";
		}

		static string Set(QBEntityModel entity, string setting)
		{
			return entity.HandleSetting(new ConfigSetting(setting));
		}

		[Fact]
		public void CheckIsAddedWithItsLinesInSlotOrderThenModifiedAndLoadedBack()
		{
			QBCheck check = new QBCheck(null, null);
			// Names are resolved against the records in this company file.
			Set(check, "CompanyFile=" + Company(Named("Account", "1-A", "Checking") + Named("Vendor", "2-V", "Vendor A") + Named("ItemService", "3-I", "Widget") + Named("ItemService", "4-I", "Gadget")));
			check.SetAccountName("Checking");
			// The date is set before the payee and ref number but appears after them as
			// 2026-01-05, so element order comes from the model, not from the order of the
			// setters.
			Set(check, "TransactionDate=1/5/2026");
			check.SetPayeeName("Vendor A");
			check.SetRefNumber("1001");
			check.SetMemo("first memo");
			// A line must exist before the LineItems[0] settings can address it. Amount 10.5 is
			// sent as 10.50.
			check.itemLines.AddLine("");
			Set(check, "LineItems[0].Item=Widget");
			Set(check, "LineItems[0].Quantity=2");
			Set(check, "LineItems[0].Amount=10.5");
			check.Add();

			string rq = check.lastRequest;
			Assert.Contains("<CheckAddRq><CheckAdd><AccountRef><FullName>Checking</FullName></AccountRef><PayeeEntityRef><FullName>Vendor A</FullName></PayeeEntityRef><RefNumber>1001</RefNumber><TxnDate>2026-01-05</TxnDate><Memo>first memo</Memo>", rq);
			Assert.Contains("<ItemLineAdd><ItemRef><FullName>Widget</FullName></ItemRef><Quantity>2</Quantity><Amount>10.50</Amount></ItemLineAdd></CheckAdd>", rq);
			// Unset fields such as TimeCreated and ClearItemLines are left out. After Add, the
			// transaction id, edit sequence 1 and the line id are filled in.
			Assert.DoesNotContain("TimeCreated", rq);
			Assert.DoesNotContain("ClearItemLines", rq);
			Assert.NotEqual("", check.TxnId());
			Assert.Equal("1", Set(check, "EditSequence"));
			Assert.NotEqual("", Set(check, "LineItems[0].LineId"));

			check.SetMemo("second memo");
			check.SetClearItemLines(true);
			check.itemLines.AddLine("");
			// With ClearItemLines set, the replacement line is sent with TxnLineID -1.
			Set(check, "LineItems[0].LineId=-1");
			Set(check, "LineItems[0].Item=Gadget");
			check.Modify();
			// Modify sends the current edit sequence (1), and the edit sequence reads 2
			// afterwards.
			Assert.Contains("<CheckModRq><CheckMod><TxnID>" + check.TxnId() + "</TxnID><EditSequence>1</EditSequence>", check.lastRequest);
			Assert.Contains("<ClearItemLines>true</ClearItemLines><ItemLineMod><TxnLineID>-1</TxnLineID><ItemRef><FullName>Gadget</FullName></ItemRef></ItemLineMod>", check.lastRequest);
			Assert.Equal("second memo", check.Memo());
			Assert.Equal("2", Set(check, "EditSequence"));
		}

		[Fact]
		public void ModifyNeedsIdEditSequenceAndVersionAndLineIds()
		{
			QBCheck check = new QBCheck(null, null);
			// Request(1) builds a modify request. Without an id it fails with code 201, and every
			// item line must carry a LineId.
			Assert.Equal(201, Assert.Throws<RequestException>(() => check.Request(1)).Code());
			Set(check, "Id=12-34");
			Set(check, "EditSequence=7");
			Assert.Contains("<CheckMod><TxnID>12-34</TxnID><EditSequence>7</EditSequence></CheckMod>", check.Request(1));
			check.itemLines.AddLine("");
			Set(check, "LineItems[0].Item=Widget");
			RequestException missingLineId = Assert.Throws<RequestException>(() => check.Request(1));
			Assert.Contains("LineId", missingLineId.Message);
			check.SetVersion("5.0");
			// Version 5.0 makes the same modify request fail with code 752.
			Assert.Equal(752, Assert.Throws<RequestException>(() => check.Request(1)).Code());
		}

		[Fact]
		public void MaximumLengthIsEnforcedUnlessTurnedOff()
		{
			QBCheck check = new QBCheck(null, null);
			// 21 characters are refused with code 104 and 20 are accepted. Turning
			// EnforceMaxLength off lifts the limit.
			string tooLong = new string('9', 21);
			Assert.Equal(104, Assert.Throws<RequestException>(() => Set(check, "RefNumber=" + tooLong)).Code());
			Set(check, "RefNumber=" + tooLong.Substring(1));
			Set(check, "EnforceMaxLength=False");
			Set(check, "RefNumber=" + tooLong);
			Assert.Equal(tooLong, Set(check, "RefNumber"));
		}

		[Fact]
		public void FieldsOfAHigherVersionAreLeftOutOrRefusedWhenConditional()
		{
			QBCheck check = new QBCheck(null, null);
			check.SetAccountName("Checking");
			Set(check, "TransactionDate=2026-01-05");
			Set(check, "ExchangeRate=1.5");
			// At the default version ExchangeRate is silently dropped, while at 8.0 it is sent.
			// IsTaxIncluded at 5.0 makes the request fail with code 752 instead.
			Assert.DoesNotContain("ExchangeRate", check.Request(0));
			check.SetVersion("8.0");
			Assert.Contains("<ExchangeRate>1.5</ExchangeRate>", check.Request(0));
			check.SetVersion("5.0");
			Set(check, "IsTaxIncluded=true");
			Assert.Equal(752, Assert.Throws<RequestException>(() => check.Request(0)).Code());
		}

		[Fact]
		public void BillPaymentModesFollowThePaymentMethod()
		{
			QBBillPayment payment = new QBBillPayment(null, null);
			payment.SetPayeeEntityId("Vendor A");
			payment.SetBankAccountName("Checking");
			payment.AppliedToTxns().Add(new QBAppliedToTxnLine());
			((QBAppliedToTxnLine) payment.AppliedToTxns()[0]).SetTxnId("T-1");
			((QBAppliedToTxnLine) payment.AppliedToTxns()[0]).SetPaymentAmount("5");
			// With only a payee, a bank account and one applied line, Add fails with code 201.
			// Once to-be-printed and a ref number are set, the request has the ref number but no
			// IsToBePrinted element.
			Assert.Equal(201, Assert.Throws<RequestException>(() => payment.Add()).Code());
			payment.SetIsToBePrinted(true);
			payment.SetRefNumber("77");
			string rq = payment.Request(0);
			Assert.Contains("<BillPaymentCheckAdd>", rq);
			Assert.Contains("<RefNumber>77</RefNumber><AppliedToTxnAdd><TxnID>T-1</TxnID><PaymentAmount>5.00</PaymentAmount></AppliedToTxnAdd>", rq);
			Assert.DoesNotContain("IsToBePrinted", rq);

			// Payment method 1 switches the entity to BillPaymentCreditCard. That needs a card
			// account, drops the bank account and refuses modify requests with code 421.
			payment.SetPaymentMethod(1);
			Assert.Equal("BillPaymentCreditCard", payment.EntityName());
			Assert.Equal(201, Assert.Throws<RequestException>(() => payment.Request(0)).Code());
			payment.SetCreditCardAccountName("Visa");
			rq = payment.Request(0);
			Assert.Contains("<CreditCardAccountRef><FullName>Visa</FullName></CreditCardAccountRef>", rq);
			Assert.DoesNotContain("BankAccountRef", rq);
			Assert.Equal(421, Assert.Throws<RequestException>(() => payment.Request(1)).Code());
		}

		[Fact]
		public void LinesKeepTheirOwnRules()
		{
			QBAppliedToTxnLine applied = new QBAppliedToTxnLine();
			applied.SetTxnId("T-1");
			applied.SetCreditMemoId("CM-1");
			// A credit memo without an applied amount fails with code 201. A line built from
			// returned XML sends its Amount as PaymentAmount in a modify request.
			Assert.Equal(201, Assert.Throws<RequestException>(() => applied.RequestXml(0)).Code());
			applied.SetCreditMemoAppliedAmount("2");
			Assert.Contains("<SetCredit><CreditTxnID>CM-1</CreditTxnID><AppliedAmount>2.00</AppliedAmount></SetCredit>", applied.RequestXml(0));
			QBAppliedToTxnLine returned = new QBAppliedToTxnLine("<TxnID>T-2</TxnID><Amount>9</Amount>");
			Assert.Equal("<AppliedToTxnMod><TxnID>T-2</TxnID><PaymentAmount>9.00</PaymentAmount></AppliedToTxnMod>", returned.RequestXml(1));

			QBInventoryAdjustment adjustment = new QBInventoryAdjustment(null, null);
			adjustment.SetAccountName("Inventory Adjustments");
			// An adjustment with no lines fails with code 201.
			Assert.Equal(201, Assert.Throws<RequestException>(() => adjustment.Request(0)).Code());
			QBAdjustmentLine line = new QBAdjustmentLine();
			line.SetItemId("SKU-1");
			line.SetNewQuantity("4");
			line.SetLotNumber("LOT9");
			adjustment.AdjustmentLines().Add(line);
			adjustment.SetMemo("R-1");
			Set(adjustment, "InventorySiteName=Main");
			Assert.Contains("<InventoryAdjustmentAdd><AccountRef><FullName>Inventory Adjustments</FullName></AccountRef><RefNumber>R-1</RefNumber><InventorySiteRef><FullName>Main</FullName></InventorySiteRef><InventoryAdjustmentLineAdd><ItemRef><ListID>SKU-1</ListID></ItemRef><QuantityAdjustment><NewQuantity>4</NewQuantity></QuantityAdjustment><LotNumberAdjustment><LotNumber>LOT9</LotNumber></LotNumberAdjustment></InventoryAdjustmentLineAdd></InventoryAdjustmentAdd>", adjustment.Request(0));
		}

		[Fact]
		public void ASalesOrderLoadsFromItsReturnedRecord()
		{
			QBSalesOrder order = new QBSalesOrder(null, null);
			// Loading unescapes text, and 12.5 reads back as 12.50. IsManuallyClosed false gives
			// state 2. The Customer setting returns the ListID. Invoiced 1 becomes 1.00.
			order.Load("<SalesOrderRet><TxnID>S-1</TxnID><EditSequence>3</EditSequence><CustomerRef><ListID>C-1</ListID><FullName>Ann &amp; Co</FullName></CustomerRef>"
				+ "<PONumber>PO-5</PONumber><TotalAmount>12.5</TotalAmount><IsManuallyClosed>false</IsManuallyClosed>"
				+ "<SalesOrderLineRet><TxnLineID>L-1</TxnLineID><ItemRef><FullName>Widget</FullName></ItemRef><InventorySiteRef><FullName>Main</FullName></InventorySiteRef><Invoiced>1</Invoiced></SalesOrderLineRet>"
				+ "<SalesOrderLineRet><TxnLineID>L-2</TxnLineID></SalesOrderLineRet>"
				+ "<LinkedTxn><TxnID>I-9</TxnID></LinkedTxn><DataExtRet><DataExtName>Color</DataExtName><DataExtValue>Red</DataExtValue></DataExtRet></SalesOrderRet>");
			Assert.Equal("PO-5", order.PONumber());
			Assert.Equal("12.50", order.TotalAmount());
			Assert.Equal(2, order.ManuallyClosedState());
			Assert.Equal("Ann & Co", order.customer.FullName());
			Assert.Equal("C-1", Set(order, "Customer"));
			Assert.Equal(2, order.ItemLines().Count);
			Assert.Equal("Main", Set(order, "LineItems[0].InventorySiteName"));
			Assert.Equal("1.00", ((QBSalesOrderLine) order.ItemLines()[0]).InvoicedAmount());
			Assert.Single(order.LinkedTxns());
			Assert.Equal("Red", ((QBEntityModel) order).CustomFieldValue("Color"));
			// An unknown collection name such as Lines fails with code 401.
			Assert.Equal(401, Assert.Throws<RequestException>(() => Set(order, "Lines[0].Item")).Code());
		}

		[Fact]
		public void CompanyIsReadThroughTheConnection()
		{
			string file = Company();
			QBCompanyInfo company = new QBCompanyInfo(null, null);
			Set(company, "CompanyFile=" + file);
			company.Query();
			Assert.Equal(Path.GetFileNameWithoutExtension(file), company.CompanyName());
		}
	}
}
