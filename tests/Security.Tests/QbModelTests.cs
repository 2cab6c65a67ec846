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
			string file = Path.Combine(Path.GetTempPath(), "qbmodel-" + Guid.NewGuid().ToString("N") + ".qbw");
			File.WriteAllText(file, records.Length == 0 ? "" : "<QBCompany next=\"10\" name=\"co\">" + records + "</QBCompany>");
			return file;
		}

		static string Named(string kind, string id, string name)
		{
			return "<" + kind + "Ret><ListID>" + id + "</ListID><Name>" + name + "</Name><FullName>" + name + "</FullName></" + kind + "Ret>";
		}

		static string Set(FRq entity, string setting)
		{
			return entity.KH(new yDH(setting));
		}

		[Fact]
		public void CheckIsAddedWithItsLinesInSlotOrderThenModifiedAndLoadedBack()
		{
			FBq check = new FBq(null, null);
			Set(check, "CompanyFile=" + Company(Named("Account", "1-A", "Checking") + Named("Vendor", "2-V", "Vendor A") + Named("ItemService", "3-I", "Widget") + Named("ItemService", "4-I", "Gadget")));
			check.V("Checking");
			Set(check, "TransactionDate=1/5/2026");
			check.p("Vendor A");
			check.k("1001");
			check.Q("first memo");
			check.e.xs("");
			Set(check, "LineItems[0].Item=Widget");
			Set(check, "LineItems[0].Quantity=2");
			Set(check, "LineItems[0].Amount=10.5");
			check.xs();

			string rq = check.lastRequest;
			Assert.Contains("<CheckAddRq><CheckAdd><AccountRef><FullName>Checking</FullName></AccountRef><PayeeEntityRef><FullName>Vendor A</FullName></PayeeEntityRef><RefNumber>1001</RefNumber><TxnDate>2026-01-05</TxnDate><Memo>first memo</Memo>", rq);
			Assert.Contains("<ItemLineAdd><ItemRef><FullName>Widget</FullName></ItemRef><Quantity>2</Quantity><Amount>10.50</Amount></ItemLineAdd></CheckAdd>", rq);
			Assert.DoesNotContain("TimeCreated", rq);
			Assert.DoesNotContain("ClearItemLines", rq);
			Assert.NotEqual("", check.J());
			Assert.Equal("1", Set(check, "EditSequence"));
			Assert.NotEqual("", Set(check, "LineItems[0].LineId"));

			check.Q("second memo");
			check.S(true);
			check.e.xs("");
			Set(check, "LineItems[0].LineId=-1");
			Set(check, "LineItems[0].Item=Gadget");
			check.xZ();
			Assert.Contains("<CheckModRq><CheckMod><TxnID>" + check.J() + "</TxnID><EditSequence>1</EditSequence>", check.lastRequest);
			Assert.Contains("<ClearItemLines>true</ClearItemLines><ItemLineMod><TxnLineID>-1</TxnLineID><ItemRef><FullName>Gadget</FullName></ItemRef></ItemLineMod>", check.lastRequest);
			Assert.Equal("second memo", check.Q());
			Assert.Equal("2", Set(check, "EditSequence"));
		}

		[Fact]
		public void ModifyNeedsIdEditSequenceAndVersionAndLineIds()
		{
			FBq check = new FBq(null, null);
			Assert.Equal(201, Assert.Throws<FHE>(() => check.Request(1)).S());
			Set(check, "Id=12-34");
			Set(check, "EditSequence=7");
			Assert.Contains("<CheckMod><TxnID>12-34</TxnID><EditSequence>7</EditSequence></CheckMod>", check.Request(1));
			check.e.xs("");
			Set(check, "LineItems[0].Item=Widget");
			FHE missingLineId = Assert.Throws<FHE>(() => check.Request(1));
			Assert.Contains("LineId", missingLineId.Message);
			check.Kq("5.0");
			Assert.Equal(752, Assert.Throws<FHE>(() => check.Request(1)).S());
		}

		[Fact]
		public void MaximumLengthIsEnforcedUnlessTurnedOff()
		{
			FBq check = new FBq(null, null);
			string tooLong = new string('9', 21);
			Assert.Equal(104, Assert.Throws<FHE>(() => Set(check, "RefNumber=" + tooLong)).S());
			Set(check, "RefNumber=" + tooLong.Substring(1));
			Set(check, "EnforceMaxLength=False");
			Set(check, "RefNumber=" + tooLong);
			Assert.Equal(tooLong, Set(check, "RefNumber"));
		}

		[Fact]
		public void FieldsOfAHigherVersionAreLeftOutOrRefusedWhenConditional()
		{
			FBq check = new FBq(null, null);
			check.V("Checking");
			Set(check, "TransactionDate=2026-01-05");
			Set(check, "ExchangeRate=1.5");
			Assert.DoesNotContain("ExchangeRate", check.Request(0));
			check.Kq("8.0");
			Assert.Contains("<ExchangeRate>1.5</ExchangeRate>", check.Request(0));
			check.Kq("5.0");
			Set(check, "IsTaxIncluded=true");
			Assert.Equal(752, Assert.Throws<FHE>(() => check.Request(0)).S());
		}

		[Fact]
		public void BillPaymentModesFollowThePaymentMethod()
		{
			FBD payment = new FBD(null, null);
			payment.Q("Vendor A");
			payment.l("Checking");
			payment.B().Add(new FRo());
			((FRo) payment.B()[0]).a("T-1");
			((FRo) payment.B()[0]).t("5");
			Assert.Equal(201, Assert.Throws<FHE>(() => payment.xs()).S());
			payment.W(true);
			payment.m("77");
			string rq = payment.Request(0);
			Assert.Contains("<BillPaymentCheckAdd>", rq);
			Assert.Contains("<RefNumber>77</RefNumber><AppliedToTxnAdd><TxnID>T-1</TxnID><PaymentAmount>5.00</PaymentAmount></AppliedToTxnAdd>", rq);
			Assert.DoesNotContain("IsToBePrinted", rq);

			payment.t(1);
			Assert.Equal("BillPaymentCreditCard", payment.KG());
			Assert.Equal(201, Assert.Throws<FHE>(() => payment.Request(0)).S());
			payment.n("Visa");
			rq = payment.Request(0);
			Assert.Contains("<CreditCardAccountRef><FullName>Visa</FullName></CreditCardAccountRef>", rq);
			Assert.DoesNotContain("BankAccountRef", rq);
			Assert.Equal(421, Assert.Throws<FHE>(() => payment.Request(1)).S());
		}

		[Fact]
		public void LinesKeepTheirOwnRules()
		{
			FRo applied = new FRo();
			applied.a("T-1");
			applied.h("CM-1");
			Assert.Equal(201, Assert.Throws<FHE>(() => applied.Z(0)).S());
			applied.i("2");
			Assert.Contains("<SetCredit><CreditTxnID>CM-1</CreditTxnID><AppliedAmount>2.00</AppliedAmount></SetCredit>", applied.Z(0));
			FRo returned = new FRo("<TxnID>T-2</TxnID><Amount>9</Amount>");
			Assert.Equal("<AppliedToTxnMod><TxnID>T-2</TxnID><PaymentAmount>9.00</PaymentAmount></AppliedToTxnMod>", returned.Z(1));

			FRS adjustment = new FRS(null, null);
			adjustment.c("Inventory Adjustments");
			Assert.Equal(201, Assert.Throws<FHE>(() => adjustment.Request(0)).S());
			FRP line = new FRP();
			line.m("SKU-1");
			line.h("4");
			line.Q("LOT9");
			adjustment.p().Add(line);
			adjustment.i("R-1");
			Set(adjustment, "InventorySiteName=Main");
			Assert.Contains("<InventoryAdjustmentAdd><AccountRef><FullName>Inventory Adjustments</FullName></AccountRef><RefNumber>R-1</RefNumber><InventorySiteRef><FullName>Main</FullName></InventorySiteRef><InventoryAdjustmentLineAdd><ItemRef><ListID>SKU-1</ListID></ItemRef><QuantityAdjustment><NewQuantity>4</NewQuantity></QuantityAdjustment><LotNumberAdjustment><LotNumber>LOT9</LotNumber></LotNumberAdjustment></InventoryAdjustmentLineAdd></InventoryAdjustmentAdd>", adjustment.Request(0));
		}

		[Fact]
		public void ASalesOrderLoadsFromItsReturnedRecord()
		{
			FHz order = new FHz(null, null);
			order.Load("<SalesOrderRet><TxnID>S-1</TxnID><EditSequence>3</EditSequence><CustomerRef><ListID>C-1</ListID><FullName>Ann &amp; Co</FullName></CustomerRef>"
				+ "<PONumber>PO-5</PONumber><TotalAmount>12.5</TotalAmount><IsManuallyClosed>false</IsManuallyClosed>"
				+ "<SalesOrderLineRet><TxnLineID>L-1</TxnLineID><ItemRef><FullName>Widget</FullName></ItemRef><InventorySiteRef><FullName>Main</FullName></InventorySiteRef><Invoiced>1</Invoiced></SalesOrderLineRet>"
				+ "<SalesOrderLineRet><TxnLineID>L-2</TxnLineID></SalesOrderLineRet>"
				+ "<LinkedTxn><TxnID>I-9</TxnID></LinkedTxn><DataExtRet><DataExtName>Color</DataExtName><DataExtValue>Red</DataExtValue></DataExtRet></SalesOrderRet>");
			Assert.Equal("PO-5", order.R());
			Assert.Equal("12.50", order.h());
			Assert.Equal(2, order.n());
			Assert.Equal("Ann & Co", order.I.W());
			Assert.Equal("C-1", Set(order, "Customer"));
			Assert.Equal(2, order.xG().Count);
			Assert.Equal("Main", Set(order, "LineItems[0].InventorySiteName"));
			Assert.Equal("1.00", ((FXk) order.xG()[0]).V());
			Assert.Single(order.S());
			Assert.Equal("Red", ((FRq) order).X("Color"));
			Assert.Equal(401, Assert.Throws<FHE>(() => Set(order, "Lines[0].Item")).S());
		}

		[Fact]
		public void CompanyIsReadThroughTheConnection()
		{
			string file = Company();
			FBW company = new FBW(null, null);
			Set(company, "CompanyFile=" + file);
			company.l();
			Assert.Equal(Path.GetFileNameWithoutExtension(file), company.B());
		}
	}
}
