using System;
using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Searches for the records of one kind through FHy and emits one row per record (for the
	/// objecttype LineItem with a linekey, one per line of a record), each element under its name with the prefix "qb:",
	/// and qb:id. It is qbSearch&lt;Entity&gt; and qbGet&lt;Entity&gt;; without an entity of its own
	/// (qbSearchEntities, qbGet) the kind is the querytype input, and ListDeleted/TxnDeleted are
	/// the deleted-rows searches. With an id it gets that record; with a pagesize it pages, and a
	/// last row with rows@next names the next page, which a run given that rows@next returns.
	/// </summary>
	internal class QBSearchEntity : Dk
	{
		private static readonly string[] kinds = { "", "Vendor", "Employee", "Bill", "Invoice", "CreditMemo", "VendorCredit", "SalesReceipt", "PurchaseOrder", "Check", "CreditCardCredit", "CreditCardCharge", "Customer", "Estimate", "SalesOrder", "TimeTracking", "ReceivePayment", "JournalEntry", "Item", "Account", "Deposit", "InventoryAdjustment", "PriceLevel", "Class", "CustomerType", "JobType", "PaymentMethod", "PayrollItemWage", "SalesTaxCode", "ShipMethod", "SalesRep", "VendorType", "BillToPay", "ItemAssembliesCanBuild", "ListDeleted", "Preferences", "ReceivePaymentToDeposit", "SalesTaxPaymentCheck", "TxnDeleted", "ItemReceipt", "BillPaymentCheck", "BillPaymentCreditCard", "Charge", "VehicleMileage" };
		private static readonly string[] items = { "Item", "ItemService", "ItemInventory", "ItemNonInventory", "ItemPayment", "ItemDiscount", "ItemSalesTax", "ItemSubtotal", "ItemOtherCharge", "ItemInventoryAssembly", "ItemGroup", "ItemSalesTaxGroup" };
		// the searches that have more pages, by the rows@next that names their next page
		private static readonly Dictionary<string, FHy> pages = new Dictionary<string, FHy>();

		private string entity;

		public QBSearchEntity(string entity)
		{
			this.entity = entity;
		}

		public void K(lF a)
		{
			string next = a.sw("rows@next");
			FHy q;
			if (!Hu.Fo(next))
			{
				if (!pages.TryGetValue(next, out q))
				{
					throw new Hk("The page " + next + " is not available.");
				}
				pages.Remove(next);
				q.ms();
			}
			else
			{
				if (!Hu.Fo(a.sw("rawxml")))
				{
					(a as ly).sr(new FmP(), a.dd());
					return;
				}
				q = new FHy(null, null);
				q.Ks(a.dd());
				c(a, q);
				if (q.R() > 0)
				{
					q.Jq();
				}
				q.mG();
			}
			bool lines = "LineItem".Equals(a.sw("objecttype")) && !Hu.Fo(a.sw("linekey")) && q.cal != 34 && q.cal != 38;
			foreach (FHu record in q.W())
			{
				XmlDocument d = new XmlDocument();
				d.LoadXml(record.xml);
				e(a, d.DocumentElement, record.id, lines);
			}
			if (q.J() > 0)
			{
				pages[q.m()] = q;
				a.su("rows@next", q.m());
				a.dx();
			}
			else if (q.R() > 0)
			{
				q.Js();
			}
		}

		// the query: its kind and the filters the inputs give
		private void c(lF a, FHy q)
		{
			string kind = entity ?? a.sw("querytype");
			if (Hu.Fo(kind))
			{
				throw new Hk("A query type must be specified.");
			}
			int code = Array.IndexOf(kinds, kind == "StatementCharge" ? "Charge" : kind);
			if (code < 0 && Array.IndexOf(items, kind) >= 0)
			{
				code = 18;
				q.h().Ph(Array.IndexOf(items, kind));
			}
			if (code < 0)
			{
				string type = a.sw("objecttype") ?? "";
				code = type.EndsWith("List") ? 101 : 100;
				q.Y(kind);
			}
			q.B(code);
			FXm p = q.h();
			string id = a.sw("id");
			if (code == 34 || code == 38)
			{
				q.KH(new yDH("DeletionType=" + a.sw("querytype")));
				if (!Hu.Fo(a.sw("startmodifieddate")))
				{
					p.h(a.sw("startmodifieddate"));
				}
				if (!Hu.Fo(a.sw("endmodifieddate")))
				{
					p.n(a.sw("endmodifieddate"));
				}
				return;
			}
			if (!Hu.Fo(id))
			{
				string idName = q.my() ? "ListID" : "TxnID";
				q.KH(new yDH("RawSearchCriteriaXML=<" + idName + ">" + FHg.k(id) + "</" + idName + ">" + (q.mR() ? "<IncludeLineItems>true</IncludeLineItems>" : "")));
				return;
			}
			q.g(Hu.n(a.sw("pagesize"), 0));
			string name = a.sw("name");
			if (!Hu.Fo(name) && q.my())
			{
				switch ((a.sw("namematchtype") ?? "").ToLower())
				{
					case "contains": p.Z(name); break;
					case "startswith": p.Pk(name); break;
					case "endswith": p.PP(name); break;
					default: q.KH(new yDH("RawSearchCriteriaXML=<FullName>" + FHg.k(name) + "</FullName>")); return;
				}
			}
			string reference = a.sw("referencenumber");
			if (!Hu.Fo(reference))
			{
				switch ((a.sw("referencenumbermatchtype") ?? "").ToLower())
				{
					case "contains": p.PC(reference); break;
					case "startswith": p.Ps(reference); break;
					case "endswith": p.PV(reference); break;
					default: p.Pn(reference); break;
				}
			}
			if (!Hu.Fo(a.sw("entity")))
			{
				if (b(a.sw("entitytype"))) p.Pm(a.sw("entity"));
				else p.Pl(a.sw("entity"));
			}
			if (!Hu.Fo(a.sw("account")))
			{
				if (b(a.sw("accounttype"))) p.Pb(a.sw("account"));
				else p.Pe(a.sw("account"));
			}
			if (!Hu.Fo(a.sw("startmodifieddate"))) p.V(a.sw("startmodifieddate"));
			if (!Hu.Fo(a.sw("endmodifieddate"))) p.l(a.sw("endmodifieddate"));
			if (!Hu.Fo(a.sw("starttxndate"))) p.e(a.sw("starttxndate"));
			if (!Hu.Fo(a.sw("endtxndate"))) p.m(a.sw("endtxndate"));
			if (!Hu.Fo(a.sw("totalbalance"))) p.Pw(a.sw("totalbalance"));
			if (!Hu.Fo(a.sw("maxbalance"))) p.PT(a.sw("maxbalance"));
			if (!Hu.Fo(a.sw("minbalance"))) p.PU(a.sw("minbalance"));
			switch ((a.sw("PaidStatus") ?? "").ToUpper())
			{
				case "PAID": p.PG(2); break;
				case "UNPAID": p.PG(3); break;
			}
			switch ((a.sw("ActiveStatus") ?? "").ToUpper())
			{
				case "ACTIVE": p.J(1); break;
				case "INACTIVE": p.J(2); break;
				case "ALL": p.J(3); break;
			}
			if (!Hu.Fo(a.sw("includeretelements")))
			{
				q.KH(new yDH("IncludeRetElements=" + a.sw("includeretelements")));
			}
		}

		// a match type that names the id rather than the full name
		private static bool b(string matchType)
		{
			return matchType != null && (matchType.Equals("id", StringComparison.OrdinalIgnoreCase) || matchType.Equals("listid", StringComparison.OrdinalIgnoreCase));
		}

		// the rows of one record: one, or one per line
		private static void e(lF a, XmlElement record, string id, bool lines)
		{
			if (!lines)
			{
				f(a, record, false);
				a.su("qb:id", id);
				a.dx();
				return;
			}
			foreach (XmlNode line in record.ChildNodes)
			{
				if (line is XmlElement && line.Name.EndsWith("LineRet"))
				{
					f(a, record, true);
					foreach (XmlNode c in line.ChildNodes)
					{
						if (c is XmlElement)
						{
							a.su("qb:" + c.Name.ToLower(), g((XmlElement)c));
						}
					}
					a.su("qb:id", id);
					a.dx();
				}
			}
		}

		// the elements of a record, a repeated one as several values; without its lines
		private static void f(lF a, XmlElement record, bool noLines)
		{
			foreach (XmlNode c in record.ChildNodes)
			{
				if (c is XmlElement && !(noLines && c.Name.EndsWith("LineRet")))
				{
					a.su("qb:" + c.Name.ToLower() + "#", g((XmlElement)c));
				}
			}
		}

		// a leaf's text, an aggregate's XML
		private static string g(XmlElement e)
		{
			foreach (XmlNode c in e.ChildNodes)
			{
				if (c is XmlElement)
				{
					return e.InnerXml;
				}
			}
			return e.InnerText;
		}

		public string o()
		{
			RD info = new RD();
			info.du("<rsb:info desc='Searches for the records of a kind, or gets one by its id.'>");
			info.du("<input name='querytype' desc='The kind of record, when the operation names none.' />");
			info.du("<input name='objecttype' desc='List or Txn, for a kind the operation does not know.' />");
			info.du("<input name='id' desc='The ListID or TxnID of the record to get.' />");
			info.du("<input name='linekey' desc='With the objecttype LineItem, one row per line of each record.' />");
			info.du("<input name='name' desc='The name to search for.' />");
			info.du("<input name='namematchtype' desc='How the name matches.' values='Contains,StartsWith,EndsWith' />");
			info.du("<input name='referencenumber' desc='The reference number to search for.' />");
			info.du("<input name='referencenumbermatchtype' desc='How the reference number matches.' values='Contains,StartsWith,EndsWith' />");
			info.du("<input name='entity' desc='The entity the records refer to.' />");
			info.du("<input name='account' desc='The account the records refer to.' />");
			info.du("<input name='startmodifieddate' desc='The earliest modified (or deleted) date.' />");
			info.du("<input name='endmodifieddate' desc='The latest modified (or deleted) date.' />");
			info.du("<input name='starttxndate' desc='The earliest transaction date.' />");
			info.du("<input name='endtxndate' desc='The latest transaction date.' />");
			info.du("<input name='pagesize' desc='The most records of a page.' />");
			info.du("<input name='rows@next' desc='The page to return.' />");
			info.du("<output name='qb:id' desc='The ListID or TxnID of the record.' />");
			info.du("<output name='qb:*' desc='The elements of the record.' />");
			info.du("<output name='rows@next' desc='The next page.' />");
			info.du("</rsb:info>");
			return info.ToString();
		}
	}
}
