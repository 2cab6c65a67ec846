using System;
using System.Collections.Generic;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Searches for the records of one kind through QBQuery and emits one row per record (for the
	/// objecttype LineItem with a linekey, one per line of a record), each element under its name with the prefix "qb:",
	/// and qb:id. It is qbSearch&lt;Entity&gt; and qbGet&lt;Entity&gt;; without an entity of its own
	/// (qbSearchEntities, qbGet) the kind is the querytype input, and ListDeleted/TxnDeleted are
	/// the deleted-rows searches. With an id it gets that record; with a pagesize it pages, and a
	/// last row with rows@next names the next page, which a run given that rows@next returns.
	/// </summary>
	internal class QBSearchEntity : IQBOperation
	{
		private static readonly string[] kinds = { "", "Vendor", "Employee", "Bill", "Invoice", "CreditMemo", "VendorCredit", "SalesReceipt", "PurchaseOrder", "Check", "CreditCardCredit", "CreditCardCharge", "Customer", "Estimate", "SalesOrder", "TimeTracking", "ReceivePayment", "JournalEntry", "Item", "Account", "Deposit", "InventoryAdjustment", "PriceLevel", "Class", "CustomerType", "JobType", "PaymentMethod", "PayrollItemWage", "SalesTaxCode", "ShipMethod", "SalesRep", "VendorType", "BillToPay", "ItemAssembliesCanBuild", "ListDeleted", "Preferences", "ReceivePaymentToDeposit", "SalesTaxPaymentCheck", "TxnDeleted", "ItemReceipt", "BillPaymentCheck", "BillPaymentCreditCard", "Charge", "VehicleMileage" };
		private static readonly string[] items = { "Item", "ItemService", "ItemInventory", "ItemNonInventory", "ItemPayment", "ItemDiscount", "ItemSalesTax", "ItemSubtotal", "ItemOtherCharge", "ItemInventoryAssembly", "ItemGroup", "ItemSalesTaxGroup" };
		// the searches that have more pages, by the rows@next that names their next page
		private static readonly Dictionary<string, QBQuery> pages = new Dictionary<string, QBQuery>();

		private string entity;

		public QBSearchEntity(string entity)
		{
			this.entity = entity;
		}

		public void Run(IScriptContext a)
		{
			string next = a.GetInput("rows@next");
			QBQuery q;
			if (!InputHelper.IsEmpty(next))
			{
				if (!pages.TryGetValue(next, out q))
				{
					throw new QBOperationException("The page " + next + " is not available.");
				}
				pages.Remove(next);
				q.ContinueSearch();
			}
			else
			{
				if (!InputHelper.IsEmpty(a.GetInput("rawxml")))
				{
					(a as ScriptRunner).RunOperationInline(new FmP(), a.GetInputs());
					return;
				}
				q = new QBQuery(null, null);
				q.ApplyConnectionSettings(a.GetInputs());
				c(a, q);
				if (q.MaxReturned() > 0)
				{
					q.OpenConnection();
				}
				q.Search();
			}
			bool lines = "LineItem".Equals(a.GetInput("objecttype")) && !InputHelper.IsEmpty(a.GetInput("linekey")) && q.queryType != 34 && q.queryType != 38;
			foreach (SearchRecord record in q.Results())
			{
				XmlDocument d = new XmlDocument();
				d.LoadXml(record.xml);
				e(a, d.DocumentElement, record.id, lines);
			}
			if (q.IteratorRemainingCount() > 0)
			{
				pages[q.IteratorId()] = q;
				a.SetOutput("rows@next", q.IteratorId());
				a.EmitRow();
			}
			else if (q.MaxReturned() > 0)
			{
				q.CloseConnection();
			}
		}

		// the query: its kind and the filters the inputs give
		private void c(IScriptContext a, QBQuery q)
		{
			string kind = entity ?? a.GetInput("querytype");
			if (InputHelper.IsEmpty(kind))
			{
				throw new QBOperationException("A query type must be specified.");
			}
			int code = Array.IndexOf(kinds, kind == "StatementCharge" ? "Charge" : kind);
			if (code < 0 && Array.IndexOf(items, kind) >= 0)
			{
				code = 18;
				q.Criteria().SetItemType(Array.IndexOf(items, kind));
			}
			if (code < 0)
			{
				string type = a.GetInput("objecttype") ?? "";
				code = type.EndsWith("List") ? 101 : 100;
				q.SetQueryTypeName(kind);
			}
			q.SetQueryType(code);
			QBSearchCriteria p = q.Criteria();
			string id = a.GetInput("id");
			if (code == 34 || code == 38)
			{
				q.HandleSetting(new ConfigSetting("DeletionType=" + a.GetInput("querytype")));
				if (!InputHelper.IsEmpty(a.GetInput("startmodifieddate")))
				{
					p.SetFromTxnDateAsGiven(a.GetInput("startmodifieddate"));
				}
				if (!InputHelper.IsEmpty(a.GetInput("endmodifieddate")))
				{
					p.SetToTxnDateAsGiven(a.GetInput("endmodifieddate"));
				}
				return;
			}
			if (!InputHelper.IsEmpty(id))
			{
				string idName = q.IsListQuery() ? "ListID" : "TxnID";
				q.HandleSetting(new ConfigSetting("RawSearchCriteriaXML=<" + idName + ">" + XmlPathDocument.Escape(id) + "</" + idName + ">" + (q.IsTransactionQuery() ? "<IncludeLineItems>true</IncludeLineItems>" : "")));
				return;
			}
			q.SetMaxReturned(InputHelper.ParseInt(a.GetInput("pagesize"), 0));
			string name = a.GetInput("name");
			if (!InputHelper.IsEmpty(name) && q.IsListQuery())
			{
				switch ((a.GetInput("namematchtype") ?? "").ToLower())
				{
					case "contains": p.SetNameContains(name); break;
					case "startswith": p.SetNameStartsWith(name); break;
					case "endswith": p.SetNameEndsWith(name); break;
					default: q.HandleSetting(new ConfigSetting("RawSearchCriteriaXML=<FullName>" + XmlPathDocument.Escape(name) + "</FullName>")); return;
				}
			}
			string reference = a.GetInput("referencenumber");
			if (!InputHelper.IsEmpty(reference))
			{
				switch ((a.GetInput("referencenumbermatchtype") ?? "").ToLower())
				{
					case "contains": p.SetRefNumberContains(reference); break;
					case "startswith": p.SetRefNumberStartsWith(reference); break;
					case "endswith": p.SetRefNumberEndsWith(reference); break;
					default: p.SetRefNumber(reference); break;
				}
			}
			if (!InputHelper.IsEmpty(a.GetInput("entity")))
			{
				if (b(a.GetInput("entitytype"))) p.SetEntityListId(a.GetInput("entity"));
				else p.SetEntityFullName(a.GetInput("entity"));
			}
			if (!InputHelper.IsEmpty(a.GetInput("account")))
			{
				if (b(a.GetInput("accounttype"))) p.SetAccountListId(a.GetInput("account"));
				else p.SetAccountFullName(a.GetInput("account"));
			}
			if (!InputHelper.IsEmpty(a.GetInput("startmodifieddate"))) p.SetFromModifiedDate(a.GetInput("startmodifieddate"));
			if (!InputHelper.IsEmpty(a.GetInput("endmodifieddate"))) p.SetToModifiedDate(a.GetInput("endmodifieddate"));
			if (!InputHelper.IsEmpty(a.GetInput("starttxndate"))) p.SetFromTxnDate(a.GetInput("starttxndate"));
			if (!InputHelper.IsEmpty(a.GetInput("endtxndate"))) p.SetToTxnDate(a.GetInput("endtxndate"));
			if (!InputHelper.IsEmpty(a.GetInput("totalbalance"))) p.SetTotalBalance(a.GetInput("totalbalance"));
			if (!InputHelper.IsEmpty(a.GetInput("maxbalance"))) p.SetMaxTotalBalance(a.GetInput("maxbalance"));
			if (!InputHelper.IsEmpty(a.GetInput("minbalance"))) p.SetMinTotalBalance(a.GetInput("minbalance"));
			switch ((a.GetInput("PaidStatus") ?? "").ToUpper())
			{
				case "PAID": p.SetPaidStatus(2); break;
				case "UNPAID": p.SetPaidStatus(3); break;
			}
			switch ((a.GetInput("ActiveStatus") ?? "").ToUpper())
			{
				case "ACTIVE": p.SetActiveStatus(1); break;
				case "INACTIVE": p.SetActiveStatus(2); break;
				case "ALL": p.SetActiveStatus(3); break;
			}
			if (!InputHelper.IsEmpty(a.GetInput("includeretelements")))
			{
				q.HandleSetting(new ConfigSetting("IncludeRetElements=" + a.GetInput("includeretelements")));
			}
		}

		// a match type that names the id rather than the full name
		private static bool b(string matchType)
		{
			return matchType != null && (matchType.Equals("id", StringComparison.OrdinalIgnoreCase) || matchType.Equals("listid", StringComparison.OrdinalIgnoreCase));
		}

		// the rows of one record: one, or one per line
		private static void e(IScriptContext a, XmlElement record, string id, bool lines)
		{
			if (!lines)
			{
				f(a, record, false);
				a.SetOutput("qb:id", id);
				a.EmitRow();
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
							a.SetOutput("qb:" + c.Name.ToLower(), g((XmlElement)c));
						}
					}
					a.SetOutput("qb:id", id);
					a.EmitRow();
				}
			}
		}

		// the elements of a record, a repeated one as several values; without its lines
		private static void f(IScriptContext a, XmlElement record, bool noLines)
		{
			foreach (XmlNode c in record.ChildNodes)
			{
				if (c is XmlElement && !(noLines && c.Name.EndsWith("LineRet")))
				{
					a.SetOutput("qb:" + c.Name.ToLower() + "#", g((XmlElement)c));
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

		public string GetDescription()
		{
			StringBuffer info = new StringBuffer();
			info.Append("<rsb:info desc='Searches for the records of a kind, or gets one by its id.'>");
			info.Append("<input name='querytype' desc='The kind of record, when the operation names none.' />");
			info.Append("<input name='objecttype' desc='List or Txn, for a kind the operation does not know.' />");
			info.Append("<input name='id' desc='The ListID or TxnID of the record to get.' />");
			info.Append("<input name='linekey' desc='With the objecttype LineItem, one row per line of each record.' />");
			info.Append("<input name='name' desc='The name to search for.' />");
			info.Append("<input name='namematchtype' desc='How the name matches.' values='Contains,StartsWith,EndsWith' />");
			info.Append("<input name='referencenumber' desc='The reference number to search for.' />");
			info.Append("<input name='referencenumbermatchtype' desc='How the reference number matches.' values='Contains,StartsWith,EndsWith' />");
			info.Append("<input name='entity' desc='The entity the records refer to.' />");
			info.Append("<input name='account' desc='The account the records refer to.' />");
			info.Append("<input name='startmodifieddate' desc='The earliest modified (or deleted) date.' />");
			info.Append("<input name='endmodifieddate' desc='The latest modified (or deleted) date.' />");
			info.Append("<input name='starttxndate' desc='The earliest transaction date.' />");
			info.Append("<input name='endtxndate' desc='The latest transaction date.' />");
			info.Append("<input name='pagesize' desc='The most records of a page.' />");
			info.Append("<input name='rows@next' desc='The page to return.' />");
			info.Append("<output name='qb:id' desc='The ListID or TxnID of the record.' />");
			info.Append("<output name='qb:*' desc='The elements of the record.' />");
			info.Append("<output name='rows@next' desc='The next page.' />");
			info.Append("</rsb:info>");
			return info.ToString();
		}
	}
}
